/*
 * Deactivates its game object once the configured time has run out after each enable.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {
	
	public float time;
	
	float currentTime;
	
	void Start ()
	{	
	}
	
	void Update ()
	{
		currentTime -= Time.deltaTime;
		
		if(currentTime <= 0)
			gameObject.active = false;
	}
	
	void OnEnable ()
	{
		currentTime = time;
	}
}

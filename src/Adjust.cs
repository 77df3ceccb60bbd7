/*
 * Stretches the local x and y of each transform in trans by the screen size over a 960x640 base at
 * Start; a 1920x1280 screen doubles both.
 */
using UnityEngine;

public class Adjust : MonoBehaviour {
	public Transform[] trans;
	public Camera uicamera;

	public Adjust(){}

	void Awake(){
	}

	void Start () {
		int width = Screen.width;
		int height = Screen.height;
		float width_scale = width / 960f;
		float height_scale = height /640f ;
		foreach(Transform t in trans){
			t.localPosition = new Vector3(t.localPosition.x * width_scale, t.localPosition.y * height_scale, t.localPosition.z);
		}
	}
}

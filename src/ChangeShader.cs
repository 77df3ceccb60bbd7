/*
 * Holds a public shader and a private shader field; Start and Update are empty.
 */
using UnityEngine;

public class ChangeShader : MonoBehaviour {
		
	public Shader shader;
	Shader originalShader;
	
	void Start () {	
	
	}
	
	void Update () {
		
	}
}

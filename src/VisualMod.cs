/*
 * Base for character appearance changes that subclasses apply to and remove from the assigned
 * object.
 */
using UnityEngine;

public abstract class VisualMod : MonoBehaviour {

	protected GameObject character;
	
	public GameObject Character{
		get{return character;}
		set{character = value;}
	}	
	
	public abstract void Apply();
	public abstract void Disapply();
}

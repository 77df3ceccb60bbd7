/*
 * Visual mod that replaces the character's main texture with a configured one on Apply. Disapply
 * restores the texture captured in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureVisualMod : VisualMod {

	protected Texture defaultTexture;
	[SerializeField]
	protected Texture newTexture;
	
	public Texture NewTexture{
		get{return newTexture;}
		set{newTexture = value;}
	}

	void Start()
	{
		defaultTexture = character.renderer.material.mainTexture;
	}

	public override void Apply ()
	{
		character.renderer.material.mainTexture = newTexture;
	}

	public override void Disapply ()
	{
		character.renderer.material.mainTexture = defaultTexture;
	}
}

/*
 * Visual mod that replaces the character's material shader with a configured one on Apply.
 * Disapply restores the shader captured in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class ShaderVisualMod : VisualMod {

	protected Shader defaultShader;
	[SerializeField]
	protected Shader newShader;
	
	public Shader NewShader{
		get{return newShader;}
		set{newShader = value;}
	}
	
	void Start()
	{
		defaultShader = character.renderer.material.shader;
	}

	public override void Apply ()
	{
		character.gameObject.renderer.material.shader = newShader;
	}

	public override void Disapply ()
	{
		character.gameObject.renderer.material.shader = defaultShader;
	}
}

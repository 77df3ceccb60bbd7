/*
 * Tints the running character's material with a hit colour for a set time, then deactivates
 * itself.
 */
using UnityEngine;

public class VisualHit : MonoBehaviour {
	
	public Color color;
	public float time;
	
	public string colorNameInShader;
	
	float currentTime;
	
	Material characterMaterial;
	
	Color addedColor;
	
	void Update ()
	{
		currentTime -= Time.deltaTime;
		
		if(currentTime <= 0)
			gameObject.active = false;	
	}
	
	void OnEnable ()
	{
		characterMaterial = Character.Instance.meshs.running.GetComponentInChildren<Renderer>().material;
		Color currentColor = characterMaterial.GetColor(colorNameInShader);
		// Stores the difference rather than the old colour, e.g. target (1,0,0) over (0.2,0.2,0.2)
		// stores (0.8,-0.2,-0.2).
		addedColor = color - currentColor;
		
		characterMaterial.SetColor(colorNameInShader, currentColor + addedColor);
		
		currentTime = time;
	}
	
	/// <summary>
	/// Subtracting only the stored difference keeps changes other code made to the colour during
	/// the hit.
	/// </summary>
	void OnDisable ()
	{
		Color currentColor = characterMaterial.GetColor(colorNameInShader);
		
		characterMaterial.SetColor(colorNameInShader, currentColor - addedColor);
	}
}

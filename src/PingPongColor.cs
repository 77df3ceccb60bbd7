/*
 * Keeps easing a named colour on a material toward one colour and then the other. It puts back the
 * colour it found on enable when disabled.
 */
using UnityEngine;

public class PingPongColor : MonoBehaviour {
	
	public Color firstColor;
	public Color secondColor;
	
	public float lerpSpeed;
	
	public string colorNameInShader;
	
	bool goToColor = true;
	
	Color originalColor;	
	
	public Material changedMaterial;

	void Awake()
	{
	}
	
	void Update () {
		Color beginColor = changedMaterial.GetColor(colorNameInShader);
		Color appliedColor;
		
		// Each frame closes deltaTime*lerpSpeed of the gap, e.g. 0.016*5 = 8%.
		if(goToColor)
			appliedColor = Color.Lerp(beginColor, firstColor, Time.deltaTime * lerpSpeed);
		else
			appliedColor = Color.Lerp(beginColor, secondColor, Time.deltaTime * lerpSpeed);
		
		changedMaterial.SetColor(colorNameInShader, appliedColor);
	
		// The direction flips once the colour reaches either target.
		if(appliedColor == firstColor || appliedColor == secondColor)
			goToColor = !goToColor;
	}
	
	void OnEnable()
	{
		goToColor = true;		
		// OnDisable writes back the colour captured here.
		originalColor = changedMaterial.GetColor(colorNameInShader);
	}

	void OnDisable()
	{
		changedMaterial.SetColor(colorNameInShader, originalColor);
	}
}

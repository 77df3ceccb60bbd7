/*
 * Holds per-region font settings; UpdateMaterial makes the material draw from this region's atlas
 * texture.
 */
using UnityEngine;

public class RegionFont : MonoBehaviour {
	public Material material;
	public Texture2D atlas;
	public TextAsset coordinates;
	public float characterSpacing;
	public float lineSpacing;
	public float characterSizeMultipler = 1f;
	
	public void UpdateMaterial() {
		material.mainTexture = atlas;
	}
}

/*
 * At Start, shifts this object by offset and scales it by sizeMultipler when the current region
 * name exactly matches an entry in regions.
 */
using UnityEngine;

public class LanguageDiffs : MonoBehaviour 
{
	public string[] regions;
	public Vector2 offset;
	public float sizeMultipler;

	void Start()
	{
		string region = LanguageManager.GetRegionName();
		bool found = false;

		foreach(string r in regions)
		{
			if(r.Equals(region))
			{
				found = true;
				break;
			}
		}

		if(!found)
			return;

		transform.position += new Vector3(offset.x, offset.y, 0);

		// Zero or negative leaves the scale unchanged.
		if(sizeMultipler > 0)
			transform.localScale *= sizeMultipler;
	}
}

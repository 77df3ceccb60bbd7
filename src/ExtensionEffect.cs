/*
 * Charges the extension's score discount and reports its use on trigger entry, and keeps a static
 * flag set while an extension is enabled.
 */
using UnityEngine;

public class ExtensionEffect : MonoBehaviour 
{
	public Renderer extensionRenderer;
	
	public static bool visible = false;
	
	void OnTriggerEnter(Collider other)
	{
		GameManager.Score(-Extension.ScoreDiscount);
		GameManager.ExtensionUsed();
	}
	
	void OnEnable()
	{
		visible = true;
	}
	
	void OnDisable()
	{
		visible = false;
	}
}

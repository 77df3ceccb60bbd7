/*
 * While enabled, activates the root object tree and disables Platform; disabling reverses both,
 * skipping a destroyed root.
 */
using UnityEngine;

[RequireComponent(typeof(Platform))]
public class TutorialPlatform : MonoBehaviour
{
	public Platform platform;
	public GameObject root;

	void OnEnable()
	{
		root.SetActiveRecursively(true);
		platform.enabled = false;
	}

	void OnDisable()
	{
		if (root) {
			root.SetActiveRecursively(false);
		}
		platform.enabled = true;
	}
}

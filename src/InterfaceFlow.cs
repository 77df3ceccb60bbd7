using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Kept across scenes; remembers the scenes loaded, in order.
/// </summary>
public class InterfaceFlow : MonoBehaviour
{
	static InterfaceFlow instance;

	List<string> scenes = new List<string>();

	void Awake()
	{
		if (instance) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		// The scene it was created in, unless its load was already recorded.
		if (scenes.Count == 0)
			scenes.Add(Application.loadedLevelName);
	}

	void OnLevelWasLoaded(int level)
	{
		scenes.Add(Application.loadedLevelName);
	}

	/// <summary>The scene before the current one, "" when none.</summary>
	public static string GetPreviousLastScene()
	{
		if (!instance || instance.scenes.Count < 2)
			return "";
		return instance.scenes[instance.scenes.Count - 2];
	}
}

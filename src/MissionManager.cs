using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent holder of the missions: its children's Mission components, in order.
/// </summary>
public class MissionManager : MonoBehaviour
{
	public static MissionManager Instance;

	private List<Mission> missions;

	void Awake()
	{
		// A scene loaded again brings a second manager; the first one is kept.
		if (Instance && Instance != this) {
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		missions = new List<Mission>(GetComponentsInChildren<Mission>());
	}

	public static List<Mission> AllMissions()
	{
		return Instance.missions;
	}

	/// <summary>The first three missions not saved as done.</summary>
	public static List<Mission> CurrentMissions()
	{
		List<Mission> list = Instance.missions.FindAll(m => !m.Done);
		return list.GetRange(0, Mathf.Min(3, list.Count));
	}

	/// <summary>Saves the completed current missions as done.</summary>
	public static void Persist()
	{
		foreach (Mission mission in CurrentMissions()) {
			if (mission.Completed)
				mission.Done = true;
		}
		PlayerPrefs.Save();
	}
}

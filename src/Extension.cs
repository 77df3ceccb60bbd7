using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Extension equipment: while active every live platform carries an ExtensionSpawner.
/// </summary>
public class Extension : EquipInGame {
	public static int ScoreDiscount;
	public static float Interval;
	public static Vector3 LastUsed;

	public int scoreDiscount;
	public float interval;
	public ExtensionSpawner spawnerPrefab;

	List<ExtensionSpawner> spawners = new List<ExtensionSpawner>();

	void Awake () {
		ScoreDiscount = scoreDiscount;
		Interval = interval;
		// No use yet in this run.
		LastUsed = new Vector3(float.MinValue, 0, 0);
	}

	public override bool Active (int newLevel) {
		if(!base.Active(newLevel))
			return false;
		Update();
		return true;
	}

	public override bool Desactive () {
		if(!base.Desactive())
			return false;
		foreach(ExtensionSpawner spawner in spawners)
			Destroy(spawner.gameObject);
		spawners.Clear();
		return true;
	}

	/// <summary>
	/// Platforms come live from the Spawner pool; a new one gets a spawner, a reused one keeps its
	/// own (switched with the platform).
	/// </summary>
	void Update () {
		if(!isActive)
			return;
		foreach(Platform platform in FindObjectsOfType(typeof(Platform))) {
			if(platform.GetComponentInChildren<ExtensionSpawner>())
				continue;
			ExtensionSpawner spawner = (ExtensionSpawner)Instantiate(spawnerPrefab);
			spawner.Initialize(platform);
			spawner.gameObject.active = true;
			spawners.Add(spawner);
		}
	}
}

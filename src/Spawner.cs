using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pool of prefab copies: Destroy deactivates a copy, Spawn reuses an inactive one before making a new one.
/// </summary>
public static class Spawner
{
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	static List<GameObject> Copies(GameObject prefab)
	{
		List<GameObject> copies;
		if (!pools.TryGetValue(prefab, out copies))
			pools[prefab] = copies = new List<GameObject>();
		// Copies destroyed with their scene leave the pool.
		copies.RemoveAll(c => !c);
		return copies;
	}

	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		List<GameObject> copies = Copies(prefab);
		GameObject obj = copies.Find(c => !c.active);
		if (obj) {
			// Placed before going live, so OnEnable sees the new place.
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActiveRecursively(true);
			return obj;
		}
		obj = (GameObject)Object.Instantiate(prefab, position, rotation);
		copies.Add(obj);
		return obj;
	}

	public static void Destroy(GameObject obj)
	{
		obj.SetActiveRecursively(false);
	}

	/// <summary>Every copy of the prefab, live or kept in the pool.</summary>
	public static GameObject[] All(GameObject prefab)
	{
		return Copies(prefab).ToArray();
	}
}

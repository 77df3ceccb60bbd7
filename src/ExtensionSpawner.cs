/*
 * Spawns two extension pieces just outside its platform's ends each time it is enabled after
 * Initialize, and destroys them on disable. No pieces appear while one is visible, while total
 * score is under twice the discount, or before the character is Interval past the last use.
 */
using UnityEngine;
using System.Collections;

public class ExtensionSpawner : MonoBehaviour
{
	public ExtensionEffect extensionPrefab;

	GameObject[] currentExtensions = new GameObject[2];
	bool running;
	bool spawned;
	Platform platform;
	static Vector3 extensionExtents;

	void Awake()
	{
		// Extents are shared across instances and measured only while the stored value is still
		// zero.
		if (extensionExtents == Vector3.zero)
			extensionExtents = extensionPrefab.extensionRenderer.bounds.extents;
	}

	void OnEnable()
	{
		if (!running)
			return;
		
		StartCoroutine(Spawn());
	}

	void OnDisable()
	{
		if (!running || !spawned)
			return;

		foreach (var currentExtension in currentExtensions)
			Spawner.Destroy(currentExtension);
		spawned = false;
	}

	IEnumerator Spawn()
	{
		if (ExtensionEffect.visible || GameManager.TotalScore < Extension.ScoreDiscount * 2 || Extension.LastUsed.x > Character.Instance.myTransform.position.x - Extension.Interval)
		{
			spawned = false;
			yield break;
		}

		Vector3[] extPositions = new Vector3[2];
		extPositions[0] = platform.WorldBegin();
		// Half the width shifts each piece just outside the platform, so extents.x 1.5 with begin
		// x 10 gives 8.5.
		extPositions[0].x -= extensionExtents.x;
		extPositions[1] = platform.WorldEnd();
		extPositions[1].x += extensionExtents.x;
		
		yield return new WaitForSeconds(0.1f);
		
		for (var i = 0; i < 2; i++)
		{
			extPositions[i].y -= extensionExtents.y;
			extPositions[i].z = platform.myTransform.position.z;
		}
		
		currentExtensions[0] = Spawner.Spawn(extensionPrefab.gameObject, extPositions[0], extensionPrefab.transform.rotation);
		currentExtensions[1] = Spawner.Spawn(extensionPrefab.gameObject, extPositions[1], extensionPrefab.transform.rotation);
		spawned = true;
	}

	public void Initialize(Platform platform)
	{
		transform.parent = platform.myTransform;
		this.platform = platform;
		// Deactivating before running is set makes OnDisable return early, so nothing is destroyed
		// here.
		gameObject.active = false;
		running = true;
	}

	void OnDrawGizmos()
	{
		Gizmos.DrawSphere(platform.WorldBegin(), 0.5f);
		Gizmos.DrawSphere(platform.WorldEnd(), 0.5f);
	}
}

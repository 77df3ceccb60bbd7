using UnityEngine;

/// <summary>
/// The area where flying obstacles appear; SpawnBounds holds its collider's bounds.
/// </summary>
public class TrunkController : MonoBehaviour {
	public static Bounds SpawnBounds;

	void Awake () {
		SpawnBounds = collider.bounds;
	}
}

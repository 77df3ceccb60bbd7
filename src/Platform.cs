using UnityEngine;

/// <summary>
/// A piece of ground; while enabled it goes back to the Spawner once far behind the hero.
/// </summary>
public class Platform : MonoBehaviour
{
	public enum Position { Up, Down, Far }
	public enum Size { Largest, Large, Medium, Small, Smallest }

	public float behindDistance = 30;

	[HideInInspector] public Transform myTransform;

	void Awake()
	{
		myTransform = transform;
	}

	void Update()
	{
		if (WorldEnd().x < Character.Instance.myTransform.position.x - behindDistance)
			Spawner.Destroy(gameObject);
	}

	/// <summary>Top-left of the renderer bounds.</summary>
	public Vector3 WorldBegin()
	{
		Bounds b = renderer.bounds;
		return new Vector3(b.min.x, b.max.y, b.center.z);
	}

	/// <summary>Top-right of the renderer bounds.</summary>
	public Vector3 WorldEnd()
	{
		Bounds b = renderer.bounds;
		return new Vector3(b.max.x, b.max.y, b.center.z);
	}

	public float Width()
	{
		return WorldEnd().x - WorldBegin().x;
	}

	public float Height()
	{
		return WorldEnd().y - WorldBegin().y;
	}
}

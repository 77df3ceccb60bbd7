using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps ground ahead of the hero: platforms from its own position on, through the Spawner, with an
/// enemy on each one after the first.
/// </summary>
public class PlatformController : MonoBehaviour
{
	static PlatformController instance;

	/// <summary>Platform prefabs in Platform.Size order (cycled when fewer).</summary>
	public GameObject[] prefabs;
	/// <summary>Prefabs in Environment.Stuff order; a prefab's position is its offset from the platform top's middle.</summary>
	public GameObject[] stuff;
	public float ahead = 40;
	public float gap = 2;
	public float farGap = 2;
	public float step = 1;
	public float behindDistance = 30;
	public PlatformSelector.PositionWeight positionWeight = new PlatformSelector.PositionWeight();
	public PlatformSelector.SizeWeight sizeWeight = new PlatformSelector.SizeWeight();

	List<Platform> platforms = new List<Platform>();
	List<GameObject> enemies = new List<GameObject>();
	Vector3 next;
	float baseY;
	bool started;

	/// <summary>The platform under the hero, else the next one ahead.</summary>
	public static Platform CurrentPlatform {
		get {
			float x = Character.Instance.myTransform.position.x;
			foreach (Platform p in instance.platforms)
				if (p.gameObject.active && p.WorldEnd().x >= x)
					return p;
			return null;
		}
	}

	public static GameObject GetStuff(Environment.Stuff thing)
	{
		return instance.stuff[(int)thing];
	}

	void Awake()
	{
		instance = this;
		next = transform.position;
		baseY = next.y;
	}

	/// <summary>
	/// Makes every enemy copy that can be live at once (from behindDistance behind the hero to a
	/// platform past ahead), so equipment that dresses the pool's copies (Boots) reaches every
	/// enemy of the run.
	/// </summary>
	void Start()
	{
		float narrowest = float.MaxValue, widest = 0;
		foreach (GameObject prefab in prefabs) {
			float width = prefab.GetComponent<Platform>().Width();
			narrowest = Mathf.Min(narrowest, width);
			widest = Mathf.Max(widest, width);
		}
		GameObject enemy = GetStuff(Environment.Stuff.Enemy);
		GameObject[] copies = new GameObject[(int)((ahead + behindDistance + widest) / (narrowest + gap)) + 2];
		for (int i = 0; i < copies.Length; i++)
			copies[i] = Spawner.Spawn(enemy, enemy.transform.position, enemy.transform.rotation);
		foreach (GameObject copy in copies)
			Spawner.Destroy(copy);
		Update();
	}

	void Update()
	{
		// Enemies left behind go back to the pool before new ones are taken from it.
		float x = Character.Instance.myTransform.position.x;
		for (int i = enemies.Count - 1; i >= 0; i--)
			if (enemies[i].transform.position.x < x - behindDistance) {
				Spawner.Destroy(enemies[i]);
				enemies.RemoveAt(i);
			}

		while (next.x < x + ahead)
			SpawnPlatform();
	}

	void SpawnPlatform()
	{
		GameObject prefab = prefabs[(int)sizeWeight.Pick() % prefabs.Length];
		// Placed so that its top-left lands on next.
		Vector3 offset = prefab.transform.position - prefab.GetComponent<Platform>().WorldBegin();
		Platform platform = Spawner.Spawn(prefab, next + offset, prefab.transform.rotation).GetComponent<Platform>();
		platforms.Remove(platform);
		platforms.Add(platform);

		Vector3 end = platform.WorldEnd();
		if (started) {
			GameObject enemy = GetStuff(Environment.Stuff.Enemy);
			Vector3 top = (platform.WorldBegin() + end) * 0.5f;
			enemies.Add(Spawner.Spawn(enemy, top + enemy.transform.position, enemy.transform.rotation));
		}
		started = true;

		Platform.Position position = positionWeight.Pick();
		next.x = end.x + gap + (position == Platform.Position.Far ? farGap : 0);
		next.y = baseY + (position == Platform.Position.Up ? step : position == Platform.Position.Down ? -step : 0);
	}
}

using UnityEngine;

/// <summary>
/// The hero's lives (at most 3), shown by the Life icons.
/// </summary>
public class LifeManager : MonoBehaviour {
	const int MaxLives = 3;

	public static LifeManager Instance;

	public Life[] icons = new Life[0];

	int count = MaxLives;

	public int lives {
		get { return count; }
		set {
			count = Mathf.Clamp(value, 0, MaxLives);
			for(int i = 0; i < icons.Length; i++)
				icons[i].Enable(i < count);
		}
	}

	void Awake () {
		Instance = this;
	}

	void Start () {
		lives = count;
	}
}

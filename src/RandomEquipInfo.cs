using UnityEngine;

/// <summary>
/// The panel telling which random equipment was picked; item use waits while it shows.
/// </summary>
public class RandomEquipInfo : MonoBehaviour
{
	public static RandomEquipInfo Instance;

	public GameObject panel;

	public bool showing { get { return panel.active; } }

	void Awake()
	{
		Instance = this;
	}
}

using UnityEngine;

/// <summary>
/// A platform enemy; dying sends it back to the Spawner.
/// </summary>
public class Enemy : MonoBehaviour
{
	public bool alive = true;
	/// <summary>The child object holding its CharacterHit.</summary>
	[HideInInspector] public GameObject characterHit;

	void Awake()
	{
		characterHit = GetComponentInChildren<CharacterHit>().gameObject;
	}

	void OnEnable()
	{
		alive = true;
	}

	public void Die(Character.Skill skill)
	{
		alive = false;
		Spawner.Destroy(gameObject);
	}
}

/*
 * Turns the boots skill on. Once the base equip accepts a level, a hidden BootsHit is parented
 * under each platform enemy found. Static members let those hit zones read the coin bonus and
 * raise a shared hit event.
 */
using UnityEngine;

public class Boots : EquipInGame
{
	static Boots instance;
	
	public static event System.Action OnHit;
	/// <summary>
	/// The bonus is read from the most recently awakened instance. Its level is 1-based, so level 1
	/// reads bonusCoins[0].
	/// </summary>
	public static int BonusCoins { get { return instance.bonusCoins[instance.level - 1];  } }


	public int[] bonusCoins;
	public BootsHit bootsHitPrefab;

	GameObject[] platformEnemies;



	void Awake()
	{
		instance = this;
	}

	public override bool Active(int newLevel)
	{
		if (!base.Active(newLevel))
			return false;

		platformEnemies = Spawner.All(PlatformController.GetStuff(Environment.Stuff.Enemy));
		
		ActiveObjects(true);

		return true;
	}

	public override bool Desactive()
	{
		if (!base.Desactive())
			return false;

		ActiveObjects(false);

		return true;
	}


	/// <summary>
	/// Raises OnHit for all subscribers; with none subscribed the call does nothing.
	/// </summary>
	public static void Hit()
	{
		if (OnHit != null)
			OnHit();
	}

	private void ActiveObjects(bool active)
	{
		if (!active)
			return;

		foreach (GameObject platformEnemy in platformEnemies)
		{
			BootsHit anObject = (BootsHit) Instantiate(bootsHitPrefab);
			// The parent must be set before Initialize, which reads the Enemy from the parent
			// transform.
			anObject.transform.parent = platformEnemy.transform;
			anObject.transform.localPosition = bootsHitPrefab.transform.position;
			anObject.Initialize();
			anObject.gameObject.active = false;
		}
	}
}

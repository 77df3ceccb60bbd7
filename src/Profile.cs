using UnityEngine;

/// <summary>
/// The player's profile, kept in PlayerPrefs (read and written through at once; Save flushes it).
/// </summary>
public static class Profile
{
	/// <summary>Time.time at the last Save of this session, the clock PersistentObject.GetTimeSinceCreation reads.</summary>
	public static float lastSaveTime;

	public static string userId {
		get { return PlayerPrefs.HasKey("userId") ? PlayerPrefs.GetString("userId") : null; }
		set { PlayerPrefs.SetString("userId", value); }
	}

	public static int TotalCoins {
		get { return PlayerPrefs.GetInt("TotalCoins"); }
		set { PlayerPrefs.SetInt("TotalCoins", value); }
	}

	public static int TapCoins {
		get { return PlayerPrefs.GetInt("TapCoins"); }
		set { PlayerPrefs.SetInt("TapCoins", value); }
	}

	public static int BillingCoins {
		get { return PlayerPrefs.GetInt("BillingCoins"); }
		set { PlayerPrefs.SetInt("BillingCoins", value); }
	}

	public static int BestRun {
		get { return PlayerPrefs.GetInt("BestRun"); }
		set { PlayerPrefs.SetInt("BestRun", value); }
	}

	/// <summary>True until the tutorial is switched off.</summary>
	public static bool RunTutorial {
		get { return PlayerPrefs.GetInt("RunTutorial", 1) == 1; }
		set { PlayerPrefs.SetInt("RunTutorial", value ? 1 : 0); }
	}

	public static bool ItemFromFacebook {
		get { return PlayerPrefs.GetInt("ItemFromFacebook") == 1; }
		set { PlayerPrefs.SetInt("ItemFromFacebook", value ? 1 : 0); }
	}

	/// <summary>Seconds played up to the last save.</summary>
	public static float PlayTime {
		get { return PlayerPrefs.GetFloat("PlayTime"); }
		set { PlayerPrefs.SetFloat("PlayTime", value); }
	}

	public static void Save()
	{
		PlayTime += Time.time - lastSaveTime;
		lastSaveTime = Time.time;
		if (InventoryDispatcher.Instance)
			InventoryDispatcher.Instance.Sync(true);
		PlayerPrefs.Save();
	}

	/// <summary>Adds the last run's crystals to the coins and raises the best run to its distance.</summary>
	public static void UpdateInfo()
	{
		TotalCoins += GameResult.Crystals;
		if (GameResult.Distance > BestRun)
			BestRun = GameResult.Distance;
	}
}

using UnityEngine;

/// <summary>
/// A goal on the last run's distance or crystals (GameResult). Completed once saved as done, or
/// while it is a current mission whose goal the last run reached.
/// </summary>
public class Mission : MonoBehaviour
{
	public enum Goal {Distance, Crystals}

	public string titleKey;
	public string descriptionKey;
	public Material icon;
	public Goal goal;
	public int amount;

	public string Title {
		get { return LanguageManager.GetText(titleKey); }
	}

	public string Description {
		get { return LanguageManager.GetText(descriptionKey); }
	}

	public Material Icon {
		get { return icon; }
	}

	/// <summary>Saved as done (PlayerPrefs).</summary>
	public bool Done {
		get { return PlayerPrefs.GetInt("Mission" + titleKey) == 1; }
		set { PlayerPrefs.SetInt("Mission" + titleKey, value ? 1 : 0); }
	}

	public bool Completed {
		get {
			int reached = goal == Goal.Distance ? GameResult.Distance : GameResult.Crystals;
			return Done || (reached >= amount && MissionManager.CurrentMissions().Contains(this));
		}
	}
}

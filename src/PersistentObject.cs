/*
 * Sets up global app state at start. It stores itself in the static Instance, mutes audio and caps
 * the frame rate at 60. It also survives scene loads and, when no user id exists, saves a profile
 * with a new GUID and zero coin balances. GetTimeSinceCreation maps total play time to an
 * hour-range label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PersistentObject : MonoBehaviour
{
	public string appPackageName = "com.draladex.skyriserunner";
	public string iTunesURL;

	public static PersistentObject Instance;
    public static Hashtable productsNumCoins;
	void Start()
	{
		Debug.Log("---PersistentObject---");
		Instance = this;

		AudioListener.volume = 0;

		Application.targetFrameRate = 60;

		DontDestroyOnLoad(gameObject);

		if (Profile.userId == null)
		{
			Profile.userId = System.Guid.NewGuid().ToString();
			Profile.TotalCoins = 0;
			Profile.TapCoins = 0;
			Profile.BillingCoins = 0;
			Profile.Save();
		}
	}

	public delegate void stringDelegate(string str);
	/// <summary>
	/// Adds saved play time to the seconds since the last save, then integer division truncates to
	/// whole hours, so 7,300 seconds gives 2.
	/// </summary>
	public static string GetTimeSinceCreation()
	{
		// (current time - initial time)
		// (sum of seconds in this run + seconds of previous sections) 
		ulong hours = (ulong)(Profile.PlayTime + (Time.time - Profile.lastSaveTime));

		// Makes the conversion to hour
		hours /= 3600;

		Dictionary<string, float> elements = new Dictionary<string, float>();
		elements.Add("(0 to 2)", 2);
		elements.Add("(2 to 4)", 4);
		elements.Add("(4 to 6)", 6);
		elements.Add("(6 to 12)", 12);
		elements.Add("(12 to 24)", 24);
		elements.Add("(More than 24)", float.MaxValue);

		return NumberGroups.Get(elements, hours);
	}
}

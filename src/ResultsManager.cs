/*
 * Results screen after a run. It shows distance, crystals, best run, total coins and up to three
 * missions. Rewards and saving happen only when the previous scene was GameScene, so returning
 * from another scene does not pay twice. ShowMissions runs before ShowTotalCoins and before
 * saving, so mission bonuses are shown and saved.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultsManager : MonoBehaviour {

	public SpriteText meters;
	public SpriteText collected;
	public SpriteText bestRun;
	public SpriteText totalCoins;
	
	public LoadingScene loadingScene;
	public SimpleSprite newBest;

	public OfferItemPopup offerItemPopup;

	public UIMission mission1;
	public UIMission mission2;
	public UIMission mission3;
	
	/// <summary>
	/// Maps slot indexes 0 to 2 to the three mission widgets used by ShowMissions.
	/// </summary>
	private Dictionary<int, UIMission> missionDictionary;
        /// <summary>
        /// Sums only mission bonuses from this visit; the new-best bonus is not included.
        /// </summary>
        private int coinsBonus = 0;
        private bool gameCalculated = false;

	void Awake()
	{
		Debug.Log("ResultsManager.Awake");

		missionDictionary = new Dictionary<int, UIMission>();

		missionDictionary.Add(0, mission1);
		missionDictionary.Add(1, mission2);
		missionDictionary.Add(2, mission3);
	}
	
	void Start () 
	{
		Debug.Log("ResultsManager.Start");

                // True when the results were already applied, that is, when the previous scene was
                // not GameScene.
                gameCalculated = !InterfaceFlow.GetPreviousLastScene().Equals("GameScene");

		// Computed before Profile.UpdateInfo, so it compares against the stored best as it was on
		// entry.
		bool isNewBestRun = GameResult.Distance > Profile.BestRun;

                if (!gameCalculated) {
                    // Example: a new best plus two completed missions adds 150 + 600 = 750 coins.
                    if (isNewBestRun) {
                        Profile.TotalCoins += 150;
                    }

                    Profile.UpdateInfo();
                }
		
		ShowMissions();
		ShowDistance();
		ShowCollectedCrystals();
		ShowBestRun();
		ShowTotalCoins();

        // Shown even when rewards were skipped, because the comparison still runs.
        newBest.gameObject.active = isNewBestRun;

                if (!gameCalculated) {
                    Profile.Save();
                    MissionManager.Persist();
                    Dictionary<string, string> flurryParams = new Dictionary<string, string>();
                    flurryParams.Add("Distance at death", GetDistanceAtDeath());
                    flurryParams.Add("Crystals collected", GetCrystalsCollected());
                    flurryParams.Add("Coins earned", GetCoinsEarned());

                    EquipmentItemData equipement = InventoryDispatcher.EquippedEquipment();
                    if (equipement) {
                        flurryParams.Add("Type of amulet used", equipement.name + " " + equipement.level);
                    }
                    else {
                        flurryParams.Add("Type of amulet used", "None");
                    }

                    flurryParams.Add("Number of eagle forms", GetNumberOfEagleForms());
                }
	}

	public void PlayAgain()
	{
		Debug.Log("ResultsManager.PlayAgain");

		// Removing before adding keeps LoadGame attached once, however often the button is
		// pressed.
		offerItemPopup.OnClose -= LoadGame;
		offerItemPopup.OnClose += LoadGame;
		offerItemPopup.TryToOpen();
	}

	private void LoadGame()
	{
		Debug.Log("ResultsManager.LoadGame");

		// Activating the loading object is what leads to the game; nothing here loads a scene
		// directly.
		loadingScene.gameObject.SetActiveRecursively(true);
	}

        public void OpenRanking() {
            Debug.Log("ResultsManager.OpenRanking");
        }

	public void OpenStore()
	{
		Debug.Log("ResultsManager.OpenStore");

		Application.LoadLevel("EquipScene");
	}

	private void ShowMissions()
	{
		Debug.Log("ResultsManager.ShowMissions");

		List<Mission> missions = MissionManager.CurrentMissions();

		for(int i = 0; i < 3; i++)
		{
			// Slots beyond the current mission count are hidden.
			Mission mission = i < missions.Count ? missions[i] : null;
			UIMission uiMission = missionDictionary[i];

			if(mission == null)
			{
				uiMission.gameObject.SetActiveRecursively(false);
				continue;
			}

			uiMission.Title = mission.Title;
			uiMission.Icon = mission.Icon;

			// Incomplete missions keep title and icon but get no check mark, coins display or
			// bonus.
			if(!mission.Completed)
				continue;
                    
            // Each completed mission adds 300 coins, only when rewards are being applied.
            if (!gameCalculated) {
                Profile.TotalCoins += 300;
                coinsBonus += 300;
            }

			Dictionary<string, string> flurryParams = new Dictionary<string, string>();
			flurryParams.Add("Mission name", mission.Title);
			uiMission.Icon = mission.Icon;
			uiMission.Check(true);
			
			uiMission.ShowCoins(true);
		}
	}

	private void ShowDistance()
	{
		Debug.Log("ResultsManager.ShowDistance");

		meters.Text = GameResult.Distance.ToString();
	}

	private void ShowCollectedCrystals()
	{
		Debug.Log("ResultsManager.ShowCollectedCrystals");

		collected.Text = GameResult.Crystals.ToString();
	}

	private void ShowBestRun()
	{
		Debug.Log("ResultsManager.ShowBestRun");

		bestRun.Text = Profile.BestRun.ToString();
	}

	private void ShowTotalCoins()
	{
		Debug.Log("ResultsManager.ShowTotalCoins");

		totalCoins.Text = Profile.TotalCoins.ToString();
	}

	private string GetNumberOfEagleForms(){
		Debug.Log("ResultsManager.GetNumberOfEagleForms");

	    int number = Flying.Instance.numberOfEagleForms;
	    Dictionary<string, float> groups = new Dictionary<string, float>();
		
		// Each label is paired with an ascending threshold for NumberGroups.Get; float.MaxValue in
		// the last entry exceeds any int count.
		groups.Add("(0) feather", 0);
		groups.Add("(1 to 2) feathers", 2);
		groups.Add("(2 to 4) feathers", 4);
		groups.Add("(5 to 6) feathers", 6);
        groups.Add("(More than 7) feathers", float.MaxValue);
		
		return NumberGroups.Get(groups, number);
	}
	
	private string GetCrystalsCollected(){
		Debug.Log("ResultsManager.GetCrystalsCollected");

		int crystals = GameResult.Crystals;
		Dictionary<string, float> groups = new Dictionary<string, float>();
		
		groups.Add("(0 to 100) Crystals", 100);
		groups.Add("(100 to 200) Crystals", 200);
		groups.Add("(200 to 300) Crystals", 300);
		groups.Add("(300 to 400) Crystals", 400);
		groups.Add("(400 to 500) Crystals", 500);
        groups.Add("More than 500) Crystals", float.MaxValue);
		
		return NumberGroups.Get(groups, crystals);
	}
	
	private string GetCoinsEarned(){
		Debug.Log("ResultsManager.GetCoinsEarned");

		// Example: 120 crystals and one completed mission give 120 + 300 = 420.
		int coins = GameResult.Crystals + coinsBonus;
		Dictionary<string, float> groups = new Dictionary<string, float>();
		
		groups.Add("(0 to 100) Coins", 100);
		groups.Add("(100 to 200) Coins", 200);
		groups.Add("(200 to 300) Coins", 300);
		groups.Add("(300 to 400) Coins", 400);
		groups.Add("(400 to 500) Coins", 500);
        groups.Add("More than 500) Coins", float.MaxValue);
		
		return NumberGroups.Get(groups, coins);
	}
	
	private string GetDistanceAtDeath(){
		Debug.Log("ResultsManager.GetDistanceAtDeath");

		int distance = GameResult.Distance;
		Dictionary<string, float> groups = new Dictionary<string, float>();
		
		groups.Add("(0 to 200) m", 200);
		groups.Add("(200 to 500) m", 500);
		groups.Add("(500 to 800) m", 800);
		groups.Add("(800 to 1100) m", 1100);
		groups.Add("(1100 to 1500) m", 1500);
		groups.Add("(1500 to 2000) m", 2000);
        groups.Add("(More than 2000) m", float.MaxValue);
		
		return NumberGroups.Get(groups, distance);
	}
}

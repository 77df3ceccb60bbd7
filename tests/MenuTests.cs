/*
 * Covers the menus around a run: the results screen with missions and a special offer, the store's
 * scroll list with buying, price checks and equipping, the missions list, and start-up from the
 * intro movie to the main menu. Store builds a store scene by hand: an inventory of three items, a
 * camera at z = -10, a popup and a list-entry prefab. It then makes the popup active and runs one
 * frame. Click turns a point of the z = 0 plane into a screen position and sends a mouse press and
 * release; Tap clicks where the list placed an item. Is joins values with spaces, so several
 * checks become one string comparison.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using E = POINTER_INFO.INPUT_EVENT;

public class MenuTests : SceneTest {
	/// <summary>
	/// Set by Store and read by the store tests.
	/// </summary>
	Popup popup;
	UIButton buy;
	EquipmentItemData boots;

	static void Is(string expected, params object[] actual) {
		Assert.Equal(expected, string.Join(" ", actual));
	}

	static SpriteText Text(GameObject parent, string name) {
		SpriteText t = Scenes.Add<SpriteText>(parent, name);
		t.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material("Font");
		return t;
	}

	static void Language() {
		LanguageManager m = Scenes.Add<LanguageManager>(null, "LanguageManager");
		Scenes.Add<Region>(m.gameObject, "English").languages = new List<SystemLanguage> { SystemLanguage.English };
	}

	static bool Mark(UIMission m) {
		return m.icon.GetComponent<Checkbox>().checkMark.active;
	}

	/// <summary>
	/// 40 coins, and the character ends at x 600.5, which shows as 600 m.
	/// </summary>
	static void Run() {
		Game();
		GameManager.Score(40);
		Character.Instance.transform.position = new Vector3(600.5f, 1.5f, 0);
		GameManager.EndRun();
		Play(0.02f);
	}

	[Fact]
	public void ResultsScreen() {
		Run();
		ResultsManager r = Scenes.Results;
		// Run500 is done, with its mark and coins shown, while Run1000 is not.
		Is("600 40 600 490 True True True False", r.meters.Text, r.collected.Text, r.bestRun.Text, r.totalCoins.Text, r.newBest.gameObject.active, Mark(r.mission1), r.mission1.coins.active, Mark(r.mission2));
		Is("490 600 1", Profile.TotalCoins, Profile.BestRun, PlayerPrefs.GetInt("MissionMissionRun500"));

		ItemData offer = InventoryDispatcher.Instance.equipments[0];
		// Marking the first equipment as highlighted with an offer key makes PlayAgain show the
		// offer popup instead of the loading screen.
		offer.highlightInStore = true;
		offer.offerItemDescription = "BootsOffer";
		r.PlayAgain();
		Is("Special offer: Boots!\nStomp your enemies for bonus coins. False", r.offerItemPopup.text.Text, r.loadingScene.gameObject.active);
		r.offerItemPopup.Close();
		// Closing the offer leaves the loading screen's first button active, and the next frame
		// loads GameScene.
		Assert.Equal(UIButton.CONTROL_STATE.ACTIVE, r.loadingScene.buttons[0].GetComponent<UIButton>().controlState);
		Play(0.02f);
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void Results_PaidOnce() {
		Run();
		// A round trip through the store must not pay again: coins stay 490 and no new best is
		// shown.
		Scenes.Results.OpenStore();
		Assert.Equal("EquipScene", Application.loadedLevelName);
		Application.LoadLevel("ResultsScene");
		Play(0.02f);
		ResultsManager r = Scenes.Results;
		// Run500 is done: two missions left.
		Is("490 490 False False", Profile.TotalCoins, r.totalCoins.Text, r.newBest.gameObject.active, r.mission3.gameObject.active);
	}

	/// <summary>
	/// The description key is the name plus "Description".
	/// </summary>
	static T Data<T>(GameObject inventory, string name, float price) where T : ItemData {
		T data = Scenes.Add<T>(inventory, name);
		data.itemName = name;
		data.description = name + "Description";
		data.normalPrice = price;
		return data;
	}

	UIScrollList Store(int coins) {
		Profile.TotalCoins = coins;
		Language();
		GameObject inventory = Scenes.Add<InventoryDispatcher>(null, "Inventory").gameObject;
		// Prices: Fairy 1500, Boots 1250, and FacebookFreeItem free.
		Data<ConsumableItemData>(inventory, "Fairy", 1500).group = ItemData.ItemGroup.Fairy;
		boots = Data<EquipmentItemData>(inventory, "Boots", 1250);
		boots.group = ItemData.ItemGroup.Boots;
		Data<ItemData>(inventory, "FacebookFreeItem", 0);
		Scenes.Add<Camera>(null, "Camera").transform.position = new Vector3(0, 0, -10);
		UIScrollList list = Scenes.Add<UIScrollList>(null, "List");
		list.enabled = false;
		InventoryEquipmentManager manager = Scenes.Add<InventoryEquipmentManager>(null, "Manager");
		list.gameObject.AddComponent<UIScrollListTapCheck>();
		GameObject p = Scenes.New("Popup", null);
		popup = p.AddComponent<Popup>();
		popup.scrollList = list;
		// back and getCoins share one button, and youHave and credits share one text.
		popup.back = popup.getCoins = Scenes.Add<UIBtnLoadScene>(null, "Back");
		popup.youHave = popup.credits = Text(null, "Credits");
		popup.noCoins = Text(null, "NoCoins");
		popup.status = Scenes.New("Status", null);
		popup.buyManager = Scenes.Add<BuyItemManager>(null, "BuyManager");
		foreach(string n in new[] { "Name", "Price" })
			Text(p, n).gameObject.AddComponent<LanguageFontAdjust>();
		Scenes.Add<SimpleSprite>(p, "Item");
		Text(p, "FullText").gameObject.AddComponent<LanguageText>();
		buy = Scenes.Add<UIButton>(p, "BuyButton");
		buy.scriptWithMethodToInvoke = popup.buyManager;
		buy.methodToInvoke = "BuyItem";

		GameObject entry = Scenes.New("Entry", null);
		entry.AddComponent<UIListItem>();
		entry.AddComponent<BoxCollider>();
		Text(entry, "Name").gameObject.AddComponent<LanguageText>();
		Text(entry, "Description");
		Text(entry, "Price");
		GameObject discount = Scenes.New("Discount", entry);
		discount.AddComponent<MeshRenderer>();
		discount.AddComponent<SimpleSprite>();
		Text(discount, "Percent");
		Scenes.Add<SimpleSprite>(entry, "Box");
		manager.itemPrefab = entry.AddComponent<Item>();
		Host.Prefab(entry).SetActiveRecursively(true);

		GameObject equip = Scenes.New("Equip", null);
		// The equipment entry sits at y = 3, where Click(0, 3) later hits it.
		equip.transform.position = new Vector3(0, 3, 0);
		equip.AddComponent<UIListItem>();
		equip.AddComponent<BoxCollider>();
		equip.AddComponent<Equipment>().itemData = boots;
		// The popup hides its children when it wakes.
		Scenes.Live(p, entry);
		p.active = true;
		Play(0.02f);
		return list;
	}

	/// <summary>A mouse press and release at a point of the plane z = 0, seen by the store's camera 10 units away (60 degrees high).</summary>
	static void Click(float x, float y) {
		// Pixels per world unit: half the screen height (320) over the half view height at 10
		// units (10 · tan 30° ≈ 5.77), about 55.4.
		float unit = Screen.height / 2 / (10 * Mathf.Tan(30 * Mathf.Deg2Rad));
		// The screen centre (480, 320) lies on the camera's axis, so x and y are offsets from the
		// point (0, 0).
		Host.MousePosition(new Vector3(Screen.width / 2 + x * unit, Screen.height / 2 + y * unit, 0));
		Host.MouseButton(0, true);
		Play(0.02f);
		Host.MouseButton(0, false);
		Play(0.02f);
	}

	/// <summary>A tap on the list entry where the list put it.</summary>
	static void Tap(int id) {
		Click(0, InventoryEquipmentManager.GetSellingItem(id).transform.position.y);
	}

	[Fact]
	public void StoreBuyAndEquip() {
		UIScrollList list = Store(2000);
		// Tapping Boots with 2000 coins opens the popup with the buy button shown and list
		// scrolling off.
		Tap(1);
		Is("True True False Boots 1,250 Stomp on enemies to defeat them and earn bonus coins.", popup.gameObject.active, buy.gameObject.active, list.touchScroll, popup.itemName.Text, popup.itemPrice.Text, popup.fullDescription.GetComponent<SpriteText>().Text);
		// Buying takes 2000 − 1250 = 750 coins, sets BootsLevel to 1, closes the popup and lets
		// the list scroll again.
		Pointer(buy, E.TAP);
		Play(0.02f);
		Is("750 1 False True 750", Profile.TotalCoins, PlayerPrefs.GetInt("BootsLevel"), popup.gameObject.active, list.touchScroll, popup.credits.Text);
		// The free item is granted at once: one Fairy, ItemFromFacebook set, and no popup.
		Tap(2);
		Is("1 True False", InventoryDispatcher.ConsumableByType(ItemData.ItemGroup.Fairy).count, Profile.ItemFromFacebook, popup.gameObject.active);

		// A tap on the equipment entry.
		Click(0, 3);
		Assert.Equal(boots, InventoryDispatcher.EquippedEquipment());
	}

	[Fact]
	public void Store_PriceParseAndNoCoins() {
		// With 1250 coins, Fairy (1500) cannot be bought, so noCoins shows; Boots at exactly 1250
		// can be, and the manager holds 1250 for the label shown as 1,250.
		Store(1250);
		Tap(0);
		Is("False True", buy.gameObject.active, popup.noCoins.gameObject.active);
		popup.HidePopup();
		Tap(1);
		Is("True False 1250", buy.gameObject.active, popup.noCoins.gameObject.active, popup.buyManager.price);
	}

	[Fact]
	public void MissionsList() {
		// Run2000 already done and a distance of 600 leave only Run1000 unmarked.
		PlayerPrefs.SetInt("MissionMissionRun2000", 1);
		GameResult.Distance = 600;
		Language();
		GameObject missions = Scenes.Add<MissionManager>(null, "MissionManager").gameObject;
		foreach(int d in new[] { 500, 1000, 2000 }) {
			Mission m = Scenes.Add<Mission>(missions, "Run" + d);
			m.titleKey = "MissionRun" + d;
			m.descriptionKey = m.titleKey + "Description";
			m.amount = d;
		}
		GameObject slot = Scenes.New("Slot", null);
		UIMission ui = slot.AddComponent<UIMission>();
		ui.title = Text(slot, "Title").gameObject;
		ui.title.AddComponent<LanguageFontAdjust>();
		ui.icon = Scenes.New("Icon", slot);
		ui.icon.AddComponent<MeshRenderer>();
		GameObject mark = Scenes.New("Check", ui.icon);
		ui.icon.AddComponent<Checkbox>().checkMark = mark;
		Host.Prefab(slot).SetActiveRecursively(true);
		// The check mark starts hidden, so only finished missions show it.
		mark.active = false;
		MissionsManager manager = Scenes.Add<MissionsManager>(null, "MissionsManager");
		manager.prefab = slot;
		manager.scrollList = Scenes.Add<UIScrollList>(null, "List");
		manager.scrollList.enabled = false;
		Scenes.Live(slot);
		Play(0.02f);

		UIMission[] slots = System.Array.ConvertAll(manager.scrollList.sceneItems, s => s.GetComponent<UIMission>());
		Is("3 Run 500 m True False True", manager.scrollList.sceneItems.Length, slots[0].title.GetComponent<SpriteText>().Text, Mark(slots[0]), Mark(slots[1]), Mark(slots[2]));
	}

	/// <summary>An intro scene as the game starts, the movie's object made before the persistent one; the menu scene has an exit button.</summary>
	GameObject exit;

	void Launch(RuntimePlatform platform, AudioClip menu) {
		Application.platform = platform;
		// Set before start-up; the Android test expects 0 afterwards.
		Profile.TotalCoins = 99;
		PlayMovie movie = Scenes.Add<PlayMovie>(null, "Movie");
		movie.movieName = "intro";
		movie.sceneToLoad = "StartMenuScene";
		Scenes.Add<PersistentObject>(null, "Persistent");
		Scenes.Add<BackgroundMusic>(null, "Music").gameObject.AddComponent<AudioSource>();
		Scenes.Add<MakePersistent>(null, "Kept");
		// Runs when StartMenuScene is loaded, after the intro scene's objects are destroyed.
		Host.Scene("StartMenuScene", () => {
			exit = Scenes.New("Exit", null);
			Scenes.Add<MainMenu>(null, "MainMenu").ExitButton = exit.transform;
			Scenes.Add<StartBackgroundMusic>(null, "StartMusic").musicClip = menu;
			Scenes.Live();
		});
		Scenes.Live();
		Play(0.04f);
	}

	[Fact]
	public void StartUpAndSceneFlow() {
		AudioClip menu = new AudioClip();
		Launch(RuntimePlatform.Android, menu);
		AudioSource music = BackgroundMusic.Instance.audio;
		// On Android no movie plays, the menu loads, the user id is 36 characters, coins and
		// volume are 0, the frame rate is 60, the persistent objects survive and the menu music
		// plays.
		Is("StartMenuScene  36 0 0 60 True True True True True", Application.loadedLevelName, Handheld.playedMovie, Profile.userId.Length, Profile.TotalCoins, AudioListener.volume,
			Application.targetFrameRate, (bool)PersistentObject.Instance, (bool)Object.FindObjectOfType(typeof(MakePersistent)), music.clip == menu, music.isPlaying, exit.active);
	}

	[Fact]
	public void PlayMovie_OnIPhoneMovieFirst() {
		// On iPhone the intro.m4v movie plays first with no level loaded, and the menu follows,
		// its exit button hidden.
		Launch(RuntimePlatform.IPhonePlayer, null);
		Is("intro.m4v ", Handheld.playedMovie, Application.loadedLevelName);
		Play(0.04f);
		Is("StartMenuScene False", Application.loadedLevelName, exit.active);
	}
}

/*
 * Builds GameScene and ResultsScene entirely in code, then drives the game from standard input.
 * Every object comes from New, which leaves it inactive and queues it in built. The builders set
 * component fields while objects are inactive, then call Live to activate the queue in creation
 * order, so each Awake finds its fields filled and objects from an earlier batch already live. Off
 * and Prefab take objects out of the queue so Live never activates them. Main registers both
 * builders, loads GameScene, and for each input line presses the named key, runs half a second of
 * 0.02-second frames and prints a status line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Builds the game and results scenes in code from the game's
/// own classes, loads GameScene, then plays half a second for each key name read from standard input.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Set while GameScene is built; Results is the only one set by ResultsScene.
	/// </summary>
	public static PauseControl Pause;
	public static HelpPopupControl Help;
	public static CurrentMissions Briefing;
	public static Tutorial Tutorial;
	public static ResultsManager Results;
	public static VisualHit Hit;
	public static GameObject EnemyPrefab;
	public static float StartX;

	/// <summary>
	/// Objects made by New and not yet handed to Live, in creation order.
	/// </summary>
	static List<GameObject> built = new List<GameObject>();
	/// <summary>
	/// Created in Holders and shared by every SpriteText from Text, so Text works only after
	/// Holders in the same build.
	/// </summary>
	static Material font;

	/// <summary>
	/// Pairs each scene name with the method that builds it; Main calls this before loading
	/// GameScene.
	/// </summary>
	public static void Register() {
		Host.Scene("GameScene", Game);
		Host.Scene("ResultsScene", ResultsScene);
	}

	/// <summary>A new object, not live until Live runs; objects go live in the order they were made.</summary>
	public static GameObject New(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		// Inactive from the start, so components added below do not wake until Live, and callers
		// can set their fields first.
		go.active = false;
		if(parent)
			go.transform.parent = parent.transform;
		// The order of this list is the order in which Live activates.
		built.Add(go);
		return go;
	}

	public static T Add<T>(GameObject parent, string name) where T : Component {
		// A new object named name with one T on it; a null parent makes it a root.
		return (T)New(name, parent).AddComponent(typeof(T));
	}

	/// <summary>Makes live every object made since the last call, except those left off and their children.</summary>
	public static void Live(params GameObject[] off) {
		// The queue is swapped for a fresh one before activating, so objects made while these wake
		// go to the next batch instead of changing the list being walked. Objects left off are
		// dropped with the old list, and no later Live call activates them.
		List<GameObject> list = built;
		built = new List<GameObject>();
		foreach(GameObject go in list) {
			Transform t = go.transform;
			// Walks from the object up through its parents and stops early only on an object in
			// off, so t ends null exactly when neither the object nor any ancestor was left off.
			// Example: Live(character.meshs.flying) stops at FlyingMesh itself, while Hero and
			// RunningMesh walk past the root and go live.
			while(t && Array.IndexOf(off, t.gameObject) < 0)
				t = t.parent;
			if(!t)
				go.active = true;
		}
	}

	static GameObject Off(GameObject go) {
		// Out of the queue, so the object stays inactive until its own code shows it, as
		// Checkbox.Check does for a check mark.
		built.Remove(go);
		return go;
	}

	/// <summary>Takes a built object out of the scene as a live prefab.</summary>
	static GameObject Prefab(GameObject go) {
		// Dequeued first so no later Live activates this scene copy; the same object is returned,
		// so callers can keep it as a reference, as EnemyPrefab does.
		Off(go);
		Host.Prefab(go).SetActiveRecursively(true);
		return go;
	}

	static SpriteText Text(GameObject parent, string name) {
		SpriteText text = Add<SpriteText>(parent, name);
		text.gameObject.AddComponent<MeshRenderer>().sharedMaterial = font;
		return text;
	}

	static T Button<T>(GameObject parent, string name) where T : AutoSpriteControlBase {
		T button = Add<T>(parent, name);
		// Far from the play area, so the hero never stands on a button.
		button.transform.position = new Vector3(0, -1000, 0);
		// This collider is what HUD.itemColliders and Buy's btn4 to btn6 hold.
		button.gameObject.AddComponent<BoxCollider>();
		return button;
	}

	static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 scale, bool trigger) {
		GameObject go = New(name, parent);
		// World position, even under a parent: the Hit box at (0,1,0) under the enemy at (0,1,0)
		// with scale one ends at local (0,0,0).
		go.transform.position = position;
		go.transform.localScale = scale;
		go.AddComponent<MeshRenderer>();
		// Trigger boxes report overlaps without blocking movement; the platform and the hero's
		// controller are the solid colliders.
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		return go;
	}

	static UIMission Mission(GameObject parent, string name) {
		UIMission slot = Add<UIMission>(parent, name);
		GameObject go = slot.gameObject;
		slot.title = Text(go, "Title").gameObject;
		slot.title.AddComponent<LanguageFontAdjust>();
		slot.description = Text(go, "Description").gameObject;
		slot.description.AddComponent<LanguageFontAdjust>();
		slot.icon = New("Icon", go);
		slot.icon.AddComponent<MeshRenderer>();
		// The check mark and the coins show only once a mission is completed.
		slot.icon.AddComponent<Checkbox>().checkMark = Off(New("Check", slot.icon));
		slot.coins = Off(New("Coins", go));
		return slot;
	}

	/// <summary>Language, profile and inventory holders, missions and the scene history.</summary>
	static void Holders() {
		// Made first because every Text call, here and in both scene builders, uses it.
		font = new Material("Font");
		LanguageManager language = Add<LanguageManager>(null, "LanguageManager");
		language.detectSystemLanguage = true;
		Add<Region>(language.gameObject, "English").languages = new List<SystemLanguage> { SystemLanguage.English };
		// Found by the name given just above, so the region's name and this lookup must match.
		RegionFont regionFont = Add<RegionFont>(language.gameObject.transform.FindChild("English").gameObject, "Font");
		regionFont.material = font;
		regionFont.atlas = new Texture2D();

		GameObject inventory = Add<InventoryDispatcher>(null, "InventoryDispatcher").gameObject;
		// Seven consumables named after their group, e.g. Boost1 with description key
		// Boost1Description, each priced 500 and held once at the start, so Status lists each as
		// =1 until used.
		foreach(ItemData.ItemGroup group in new[] { ItemData.ItemGroup.ExtraLife, ItemData.ItemGroup.Boost1, ItemData.ItemGroup.Boost2, ItemData.ItemGroup.Boost3, ItemData.ItemGroup.Fairy, ItemData.ItemGroup.Bird, ItemData.ItemGroup.Wudi }) {
			ConsumableItemData item = Add<ConsumableItemData>(inventory, group.ToString());
			item.group = group;
			item.itemName = group.ToString();
			item.description = group + "Description";
			item.normalPrice = 500;
			item.count = 1;
		}
		// Equipment starts at level 0, which the EquipmentItemData comment calls not owned;
		// BuyItem raises it.
		foreach(ItemData.ItemGroup group in new[] { ItemData.ItemGroup.Boots, ItemData.ItemGroup.Extension }) {
			EquipmentItemData item = Add<EquipmentItemData>(inventory, group.ToString());
			item.group = group;
			item.itemName = group.ToString();
			item.description = group + "Description";
			item.normalPrice = 1250;
		}

		GameObject missions = Add<MissionManager>(null, "MissionManager").gameObject;
		// Run missions named MissionRun500, MissionRun1000 and MissionRun2000, whose names double
		// as title keys.
		foreach(int distance in new[] { 500, 1000, 2000 }) {
			Mission mission = Add<Mission>(missions, "MissionRun" + distance);
			mission.titleKey = mission.name;
			mission.descriptionKey = mission.name + "Description";
			mission.amount = distance;
		}
		Add<InterfaceFlow>(null, "InterfaceFlow");
		Add<FakeDeltaTime>(null, "FakeDeltaTime");
		// Everything made so far goes live in one batch, so these holders wake before any object
		// the scene builders make afterwards.
		Live();
	}

	static void Game() {
		// Holders first: the font and the manager singletons must exist before the scene objects.
		Holders();

		// The hero, its meshes and movements.
		GameObject hero = New("Hero", null);
		hero.transform.position = new Vector3(0, 1.5f, 0);
		hero.AddComponent<CharacterController>();
		Character character = hero.AddComponent<Character>();
		character.meshs.running = New("RunningMesh", hero);
		character.meshs.running.AddComponent<Animation>();
		character.meshs.running.AddComponent<SkinnedMeshRenderer>();
		character.meshs.flying = New("FlyingMesh", hero);
		Running running = hero.AddComponent<Running>();
		running.startSpeed = new Vector3(10, 0, 0);
		running.gravity = new Vector3(0, -30, 0);
		running.jumpSpeed = 12;
		Flying flying = hero.AddComponent<Flying>();
		flying.startSpeed = new Vector3(10, 0, 0);
		flying.gravity = new Vector3(0, -10, 0);
		flying.flapSpeed = 5;
		// Flying.Update counts flightTime down only while flying and unpaused, and at zero
		// transforms the hero back into a runner, so each flight lasts three seconds of play.
		flying.flightTime = 3;
		Transforming transforming = hero.AddComponent<Transforming>();
		transforming.characterSpeed = 5;
		transforming.toFlyingLocalPosition = new Vector3(-3, 2, 10);
		transforming.toRunningLocalPosition = new Vector3(-3, -1, 10);
		transforming.godRays = Add<Godrays>(null, "Godrays");
		transforming.godRays.gameObject.AddComponent<MeshRenderer>();
		Box("Trunk", null, new Vector3(0, 8, 0), new Vector3(1000, 4, 1), true).AddComponent<TrunkController>();

		// The main camera with its three parts.
		Camera camera = Add<Camera>(null, "Main Camera");
		// CameraRunning aims at the hero plus this offset and 10 back on z: with the hero at
		// (0,1.5,0) the target is (3,3.5,-10).
		camera.gameObject.AddComponent<CameraRunning>().offset = new Vector3(3, 2, 0);
		camera.gameObject.AddComponent<CameraFlying>().cameraHeight = 8;
		camera.gameObject.AddComponent<CameraTransforming>();
		camera.gameObject.AddComponent<UpChecker>();
		// FlyingMesh stays inactive. The Hero goes live now so that AvatarChangesManager, made
		// later, can find the Character and the renderer on its running mesh in its Awake.
		Live(character.meshs.flying);

		// Ground: flat platforms ahead, an enemy on each after the first.
		GameObject platform = New("Platform", null);
		platform.transform.localScale = new Vector3(40, 1, 4);
		platform.AddComponent<MeshRenderer>();
		platform.AddComponent<MeshCollider>();
		platform.AddComponent<Platform>();
		GameObject enemy = Box("Enemy", null, new Vector3(0, 1, 0), Vector3.one, true);
		enemy.AddComponent<Enemy>();
		// Enemy.Awake looks up its CharacterHit child, so the child is made before the enemy is
		// ever activated.
		Box("Hit", enemy, new Vector3(0, 1, 0), Vector3.one, true).AddComponent<CharacterHit>();
		Prefab(platform);
		EnemyPrefab = Prefab(enemy);
		PlatformController platforms = Add<PlatformController>(null, "PlatformController");
		platforms.prefabs = new[] { platform };
		// Index 0 of stuff is the enemy, matching Environment.Stuff.Enemy.
		platforms.stuff = new[] { EnemyPrefab };
		platforms.gap = platforms.farGap = platforms.step = 0;
		platforms.transform.position = new Vector3(-10, 0.5f, 0);

		// Equipment, effects and the manager of the hero's changes.
		GameObject bootsHit = Box("BootsHit", null, new Vector3(0, 1.5f, 0), Vector3.one, true);
		bootsHit.AddComponent<BootsHit>();
		GameObject extension = Box("ExtensionEffect", null, Vector3.zero, new Vector3(4, 1, 4), true);
		// The renderer here is the MeshRenderer that Box added.
		extension.AddComponent<ExtensionEffect>().extensionRenderer = extension.renderer;
		ExtensionSpawner extensionSpawner = Add<ExtensionSpawner>(null, "ExtensionSpawner");
		extensionSpawner.extensionPrefab = extension.GetComponent<ExtensionEffect>();
		Prefab(bootsHit);
		Prefab(extension);
		// Extension instantiates a copy of this spawner for each platform without one while it is
		// active.
		Prefab(extensionSpawner.gameObject);
		GameObject equipment = New("Equipment", null);
		Boots boots = equipment.AddComponent<Boots>();
		boots.bonusCoins = new[] { 10, 20, 30 };
		boots.bootsHitPrefab = bootsHit.GetComponent<BootsHit>();
		Extension extensionPart = equipment.AddComponent<Extension>();
		// Extension.Awake copies scoreDiscount and interval into its statics, so both must be set
		// before this object goes live.
		extensionPart.scoreDiscount = 5;
		extensionPart.interval = 20;
		extensionPart.spawnerPrefab = extensionSpawner;
		StartingBoost boost = Add<StartingBoost>(null, "StartingBoost");
		boost.minimumSpeed = 20;
		boost.distances = new[] { 100f, 150, 200 };
		TextureVisualMod glow = Add<TextureVisualMod>(null, "Glow");
		glow.NewTexture = new Texture2D();
		Hit = Add<VisualHit>(null, "VisualHit");
		Hit.color = Color.red;
		Hit.time = 0.5f;
		Hit.colorNameInShader = "_Color";
		GameManager manager = Add<GameManager>(null, "GameManager");
		manager.character = character;
		manager.visualHit = Hit;
		AvatarChangesManager changes = Add<AvatarChangesManager>(null, "AvatarChangesManager");
		// AvatarChangesManager.Awake sets each mod's Character from the running mesh, so this list
		// must be filled before Live.
		changes.visualMods = new VisualMod[] { glow };
		changes.startingBoost = boost;
		changes.boots = boots;
		changes.extension = extensionPart;
		AudioControl audio = Add<AudioControl>(null, "AudioControl");
		audio.gameObject.AddComponent<AudioSource>();
		// One clip per AudioControl.Sound value, named after it. Play indexes this array by the
		// enum's number, so it needs all four.
		audio.clips = new AudioClip[4];
		for(int i = 0; i < 4; i++)
			audio.clips[i] = new AudioClip { name = ((AudioControl.Sound)i).ToString() };
		// The starting boost and the hit effect stay inactive; the rest made since the last Live
		// goes live.
		Live(boost.gameObject, Hit.gameObject);

		// HUD: buttons, consumable items and lives.
		GameObject ui = New("UI", null);
		HUD hud = ui.AddComponent<HUD>();
		UIButton move = Button<UIButton>(ui, "MoveButton");
		hud.moveButton = move.gameObject.AddComponent<ControlButton>();
		UIButton attack = Button<UIButton>(ui, "AttackButton");
		hud.attackButton = attack.gameObject.AddComponent<ControlButton>();
		UIButton pauseButton = Button<UIButton>(ui, "PauseButton");
		HUDConsumableItensControl items = Add<HUDConsumableItensControl>(ui, "Items");
		items.showPosition = 0.1f;
		items.hidePosition = -0.2f;
		items.moveSpeed = 10;
		List<Collider> itemColliders = new List<Collider>();
		HUDConsumableItem[] slots = new HUDConsumableItem[4];
		// Slot 0 is the extra life and slots 1 to 3 are the starting boosts Boost1 to Boost3. Each
		// has a toggle that calls the slot's ConsumeItem and a count text starting at 0.
		for(int i = 0; i < 4; i++) {
			if(i == 0)
				slots[i] = Add<HUDExtraLifeItem>(items.gameObject, "ExtraLife");
			else
				slots[i] = Add<HUDStartingBoostItem>(items.gameObject, "Boost" + i);
			UIStateToggleBtn toggle = Button<UIStateToggleBtn>(slots[i].gameObject, "Button");
			toggle.scriptWithMethodToInvoke = slots[i];
			toggle.methodToInvoke = "ConsumeItem";
			itemColliders.Add(toggle.collider);
			Text(slots[i].gameObject, "Count").text = "0";
		}
		((HUDExtraLifeItem)slots[0]).newLife = 1;
		items.extraLife = slots[0];
		items.startingBoost1 = slots[1];
		items.startingBoost2 = slots[2];
		items.startingBoost3 = slots[3];
		for(int i = 1; i < 4; i++)
			((HUDStartingBoostItem)slots[i]).startingBoostLevel = i;
		hud.itemColliders = itemColliders.ToArray();
		LifeManager lives = Add<LifeManager>(ui, "Lives");
		lives.icons = new Life[3];
		for(int i = 0; i < 3; i++) {
			lives.icons[i] = Button<UIStateToggleBtn>(lives.gameObject, "Life" + i).gameObject.AddComponent<Life>();
			lives.icons[i].GetComponent<UIStateToggleBtn>().states = new[] { "On", "Off" };
		}
		RandomEquipInfo randomInfo = Add<RandomEquipInfo>(ui, "RandomEquipInfo");
		randomInfo.panel = New("Panel", randomInfo.gameObject);
		GameObject mask = New("Mask", ui);
		// The equipment info panel and the mask stay inactive; the HUD, its buttons, items and
		// lives go live.
		Live(randomInfo.panel, mask);

		// Buy panel: stock of invincibility and bird, confirm and gift panels.
		Buy buy = Add<Buy>(ui, "Buy");
		GameObject buyObject = buy.gameObject;
		buy.gift = New("Gift", buyObject);
		buy.confirm = New("Confirm", buyObject);
		buy.btn1 = Button<UIButton>(buyObject, "Btn1").gameObject;
		buy.btn2 = Button<UIButton>(buyObject, "Btn2").gameObject;
		buy.btn3 = Button<UIButton>(buyObject, "Btn3").gameObject;
		// The last three buttons are kept as their colliders rather than their objects.
		buy.btn4 = Button<UIButton>(buyObject, "Btn4").GetComponent<BoxCollider>();
		buy.btn5 = Button<UIButton>(buyObject, "Btn5").GetComponent<BoxCollider>();
		buy.btn6 = Button<UIButton>(buyObject, "Btn6").GetComponent<BoxCollider>();
		buy.item5Num = Add<UILabel>(buyObject, "WudiNum");
		buy.item6Num = Add<UILabel>(buyObject, "BirdNum");
		buy.bird = Add<TweenColor>(buyObject, "BirdTween");
		buy.wudi = Add<TweenColor>(buyObject, "WudiTween");
		buy.icon = Add<UISprite>(buy.confirm, "Icon");
		buy.num = Add<UILabel>(buy.confirm, "Num");
		buy.info = Add<UILabel>(buy.confirm, "Info");
		buy.name = Add<UILabel>(buy.confirm, "Name");
		buy.price = Add<UILabel>(buy.confirm, "Price");
		buy.confirmInfo = Add<UILabel>(buy.confirm, "ConfirmInfo");
		// The gift and confirm panels stay inactive, and with confirm its icon and labels.
		Live(buy.gift, buy.confirm, buy.icon.gameObject, buy.num.gameObject, buy.info.gameObject, buy.name.gameObject, buy.price.gameObject, buy.confirmInfo.gameObject);
		// Both tweens are switched off after going live.
		buy.bird.enabled = buy.wudi.enabled = false;

		// Pause menu (its option made first, as it hides its children once live) and help overlay.
		Camera uiCamera = Add<Camera>(ui, "UICamera");
		uiCamera.depth = 2;
		Options sound = Add<Options>(null, "Sound");
		sound.button = Button<UIStateToggleBtn>(sound.gameObject, "Toggle");
		sound.button.states = new[] { "On", "Off" };
		Pause = Add<PauseControl>(ui, "PausePopup");
		// Moved under the pause popup after it exists. Live reads parents when it runs, so Sound
		// and its toggle go live together with PausePopup.
		sound.transform.parent = Pause.transform;
		Help = Add<HelpPopupControl>(ui, "HelpPopup");
		Briefing = Add<CurrentMissions>(ui, "CurrentMissions");
		// The three popups share the same attack, move and pause buttons; pause and missions also
		// share the UI camera and mask.
		Pause.specialButton = Help.specialButton = Briefing.specialButton = attack;
		Pause.actionButton = Help.actionButton = Briefing.actionButton = move;
		Pause.pauseButton = Help.pauseButton = Briefing.pauseButton = pauseButton;
		Pause.camera = Briefing.camera = uiCamera;
		Pause.Mask = Briefing.Mask = mask;
		Pause.enableSoundButton = sound;
		foreach(string action in new[] { "Retry", "Quit" }) {
			UIButton button = Button<UIButton>(Pause.gameObject, action);
			button.scriptWithMethodToInvoke = Pause;
			// Each button calls Pause's method of the same name, Retry or Quit.
			button.methodToInvoke = action;
		}
		Pause.helpTransform = Help.transform;
		Pause.missionsTransform = Briefing.transform;
		Help.pausePopup = Pause;
		Help.currentMissions = Briefing;
		New("terrainHelp", Help.gameObject);
		New("flyHelp", Help.gameObject);
		Help.pcInstructions = New("PCInstructions", Help.gameObject).transform;
		Briefing.mission1 = Mission(Briefing.gameObject, "Mission1");
		Briefing.mission2 = Mission(Briefing.gameObject, "Mission2");
		Briefing.mission3 = Mission(Briefing.gameObject, "Mission3");
		// ContinuePopupControl.Awake deactivates its own object, so it goes live only to hide
		// until Show.
		Add<ContinuePopupControl>(ui, "ContinuePopup");
		// The help overlay and its children stay inactive; pause, missions and the continue popup
		// go live.
		Live(Help.gameObject);

		// Tutorial: panel, highlight, toggle, and its steps along the first platform, shown by Run.
		Tutorial = Add<Tutorial>(null, "Tutorial");
		Tutorial.button = Button<UIStateToggleBtn>(Tutorial.gameObject, "Toggle");
		Tutorial.button.states = new[] { "On", "Off" };
		Tutorial.button.scriptWithMethodToInvoke = Tutorial;
		Tutorial.button.methodToInvoke = "ChangeButtonState";
		TutorialInfo info = Add<TutorialInfo>(ui, "TutorialInfo");
		info.uicamera = uiCamera;
		info.highlight = Add<TutorialHighlight>(ui, "Highlight");
		info.infoText = Text(info.gameObject, "Text").gameObject.AddComponent<LanguageText>();
		info.infoText.translateOnStart = false;
		GameObject steps = New("TutorialSteps", Tutorial.gameObject);
		GameObject tutorialPlatform = Box("TutorialPlatform", null, new Vector3(10, 0, 0), new Vector3(40, 1, 4), true);
		Tutorial.tutorialPlatform = tutorialPlatform.AddComponent<TutorialPlatform>();
		Tutorial.tutorialPlatform.platform = tutorialPlatform.GetComponent<Platform>();
		Tutorial.tutorialPlatform.root = steps;
		Tutorial.tutorialPlatform.enabled = false;
		// Triggers at x 3, 8, 13 and 18, 5 units apart: at the runner's start speed of 10 each is
		// half a second on, one input line in Main.
		TutorialTrigger[] triggers = {
			Box("Welcome", steps, new Vector3(3, 1.5f, 0), new Vector3(1, 4, 4), true).AddComponent<SimpleTutorialTrigger>(),
			Box("Jump", steps, new Vector3(8, 1.5f, 0), new Vector3(1, 4, 4), true).AddComponent<JumpTutorialTrigger>(),
			Box("Attack", steps, new Vector3(13, 1.5f, 0), new Vector3(1, 4, 4), true).AddComponent<AttackTutorialTrigger>(),
			Box("Flaps", steps, new Vector3(18, 1.5f, 0), new Vector3(1, 4, 4), true).AddComponent<FlapsTutorialTrigger>()
		};
		// The welcome ends before the jump step (half a second's run on) shows its own prompt.
		((SimpleTutorialTrigger)triggers[0]).time = 0.4f;
		foreach(TutorialTrigger trigger in triggers) {
			// Text keys become TutorialWelcome, TutorialJump, TutorialAttack and TutorialFlaps;
			// each highlight points at its own trigger.
			trigger.textKey = "Tutorial" + trigger.name;
			trigger.highlightPosition = trigger.transform;
		}
		// The highlight and the steps stay inactive; the tutorial, its toggle, the info panel and
		// the tutorial platform, its component disabled, go live.
		Live(info.highlight.gameObject, steps);
		// The hero's start x, 0 here, from which Status measures distance.
		StartX = hero.transform.position.x;
	}

	static void ResultsScene() {
		Holders();
		Results = Add<ResultsManager>(null, "ResultsManager");
		GameObject go = Results.gameObject;
		Results.meters = Text(go, "Meters");
		Results.collected = Text(go, "Collected");
		Results.bestRun = Text(go, "BestRun");
		Results.totalCoins = Text(go, "TotalCoins");
		Results.newBest = Add<SimpleSprite>(go, "NewBest");
		Results.offerItemPopup = Add<OfferItemPopup>(go, "OfferItemPopup");
		Results.offerItemPopup.text = Text(Results.offerItemPopup.gameObject, "Text");
		Results.loadingScene = Add<LoadingScene>(go, "Loading");
		Results.loadingScene.objectsToBeDisabled = new List<Transform> { Results.offerItemPopup.transform };
		Results.loadingScene.buttons = new List<Transform> { Button<UIButton>(Results.loadingScene.gameObject, "Dot").transform };
		Results.mission1 = Mission(go, "Mission1");
		Results.mission2 = Mission(go, "Mission2");
		Results.mission3 = Mission(go, "Mission3");
		// The loading screen and its Dot button stay inactive; the rest of the results screen goes
		// live.
		Live(Results.loadingScene.gameObject);
	}

	static string Status() {
		// One entry per consumable in ConsumableList order, e.g. " ExtraLife=1 Boost1=1".
		string items = "";
		if(InventoryDispatcher.Instance)
			foreach(ConsumableItemData item in InventoryDispatcher.ConsumableList())
				items += " " + item.group + "=" + item.count;
		// ResultsScene has no Character, so only coins and best run are printed there.
		if(!Character.Instance)
			return Application.loadedLevelName + " coins=" + Profile.TotalCoins + " best=" + Profile.BestRun + items;
		// Distance is the hero's x minus StartX with no decimals: x 12.6 prints distance=13.
		return string.Format("{0} mode={1} paused={2} lives={3} score={4} distance={5:0}{6}", Application.loadedLevelName, Character.Instance.mode,
			GameManager.isPaused(), LifeManager.Instance.lives, GameManager.TotalScore, Character.Instance.transform.position.x - StartX, items);
	}

	public static void Main() {
		Register();
		Application.LoadLevel("GameScene");
		// One 0.02-second frame runs before the first status line.
		Host.Frame(0.02f);
		Console.WriteLine(Status());
		string line;
		while((line = Console.ReadLine()) != null) {
			line = line.Trim();
			KeyCode key = KeyCode.None;
			// An empty line leaves the key None, so only time passes. Names match in any case, so
			// "space" parses as Space. An unknown name is reported and skipped without advancing
			// time.
			if(line.Length > 0 && !Enum.TryParse(line, true, out key)) {
				Console.WriteLine("Unknown key: " + line);
				continue;
			}
			// The key is held for the first frame of the half second.
			Host.Press(key);
			// 25 frames of 0.02 seconds make the half second.
			for(int i = 0; i < 25; i++) {
				Host.Frame(0.02f);
				Host.Release(key);
			}
			Console.WriteLine(Status());
		}
	}
}

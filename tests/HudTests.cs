/*
 * Drives the in-game HUD through keys, pointer events and direct calls. It covers the mission
 * briefing before a run, the move and attack buttons and their events, input blocking, the pause
 * menu and forced pause, the help overlay, and the consumable item strip with its link to the buy
 * prompt. Pause is read through GameManager.isPaused and Time.timeScale, and counts through
 * PlayerPrefs and the items' SpriteText labels.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest {
	/// <summary>
	/// A button counts as usable when its collider is enabled; the tests check input locks this
	/// way.
	/// </summary>
	static bool On(UIButton b) {
		return b.collider.enabled;
	}

	/// <summary>
	/// Shown takes a positive world y to mean the item is on screen.
	/// </summary>
	static bool Shown(HUDConsumableItem i) {
		return i.transform.position.y > 0;
	}

	static HUDConsumableItensControl Items {
		get { return HUDConsumableItensControl.Instance; }
	}

	[Fact]
	public void MissionBriefing() {
		PlayerPrefs.SetInt("BirdCount", 0);
		// With Run2000 already done, only two missions are listed, so mission3 stays hidden.
		PlayerPrefs.SetInt("MissionMissionRun2000", 1);
		Game();
		CurrentMissions b = Scenes.Briefing;
		Assert.True(GameManager.isPaused());
		Assert.False(On(b.actionButton));
		Assert.Equal("Run 500 m", b.mission1.title.GetComponent<SpriteText>().Text);
		Assert.Equal("Run 1000 m in a single run.", b.mission2.description.GetComponent<SpriteText>().Text);
		Assert.False(b.mission3.gameObject.active);
		Assert.Equal("1", Buy.instance.item5Num.text);
		Assert.Equal("0", Buy.instance.item6Num.text);
		Assert.True(Buy.instance.bird.enabled);
		Assert.False(Buy.instance.wudi.enabled);
		// Space closes the briefing: the game resumes, the buttons come on and the briefing camera
		// moves to depth 2.
		Play(0.1f, KeyCode.Space);
		Assert.False(GameManager.isPaused());
		Assert.True(On(b.actionButton) && On(b.pauseButton));
		Assert.Equal(2, b.camera.depth);
		Assert.False(b.Mask.active || b.gameObject.active);
		Assert.True(HUD.Instance.onMoveBlocked); // the tutorial runs, as the new profile asks
	}

	[Fact]
	public void HudButtonsAndKeys() {
		StartRun();
		Play(0.5f);
		List<string> log = new List<string>();
		// Each handler logs its letter plus the pressed flag, so the joined log records every
		// press and release in order.
		HUD.OnMoveButtonAction += p => log.Add("m" + p);
		HUD.OnAttackButtonAction += p => log.Add("a" + p);
		UIButton move = HUD.Instance.moveButton.GetComponent<UIButton>(), attack = HUD.Instance.attackButton.GetComponent<UIButton>();
		float y = Character.Instance.transform.position.y;
		// Holding move for 0.2 s lifts the character by more than one unit.
		Pointer(move, POINTER_INFO.INPUT_EVENT.PRESS);
		Play(0.2f);
		Assert.True(Character.Instance.transform.position.y > y + 1);
		Pointer(move, POINTER_INFO.INPUT_EVENT.RELEASE);
		Pointer(attack, POINTER_INFO.INPUT_EVENT.PRESS);
		// A release off the button still ends the attack press (aFalse).
		Pointer(attack, POINTER_INFO.INPUT_EVENT.RELEASE_OFF);
		// X acts as attack and UpArrow as move, each giving a press and a release within 0.04 s.
		Play(0.04f, KeyCode.X);
		Play(0.04f, KeyCode.UpArrow);
		Assert.Equal("mTrue mFalse aTrue aFalse aTrue aFalse mTrue mFalse", string.Join(" ", log));
	}

	[Fact]
	public void HudBlocks() {
		StartRun();
		List<string> log = new List<string>();
		HUD.OnMoveButtonAction += p => log.Add("m" + p);
		HUD.OnAttackButtonAction += p => log.Add("a" + p);
		// onMoveBlocked drops the move button and Space, but the attack key X still gets through
		// (aTrue aFalse).
		HUD.Instance.onMoveBlocked = true;
		Pointer(HUD.Instance.moveButton.GetComponent<UIButton>(), POINTER_INFO.INPUT_EVENT.PRESS);
		Pointer(HUD.Instance.moveButton.GetComponent<UIButton>(), POINTER_INFO.INPUT_EVENT.RELEASE);
		Play(0.04f, KeyCode.Space);
		Play(0.04f, KeyCode.X);
		HUD.Instance.onMoveBlocked = false;
		// Block drops both X and the attack button; after Unblock only Space is used, giving the
		// last mTrue mFalse.
		HUD.Instance.Block();
		Play(0.04f, KeyCode.X);
		Pointer(HUD.Instance.attackButton.GetComponent<UIButton>(), POINTER_INFO.INPUT_EVENT.PRESS);
		HUD.Instance.Unblock();
		Play(0.04f, KeyCode.Space);
		Assert.Equal("aTrue aFalse mTrue mFalse", string.Join(" ", log));
	}

	[Fact]
	public void PauseMenu() {
		StartRun();
		PauseControl p = Scenes.Pause;
		// Escape toggles pause: while paused the menu camera sits at depth 0, and after resuming
		// at 2.
		Play(0.1f, KeyCode.Escape);
		Assert.True(GameManager.isPaused());
		Assert.False(On(p.actionButton));
		Assert.True(p.enableSoundButton.gameObject.active && p.Mask.active);
		Assert.Equal(0, p.camera.depth);
		Play(0.1f, KeyCode.Escape);
		Assert.False(GameManager.isPaused() || p.Mask.active || p.enableSoundButton.gameObject.active);
		Assert.Equal(2, p.camera.depth);
		Play(0.1f, KeyCode.Escape);
		// Space also resumes from the pause menu.
		Play(0.1f, KeyCode.Space);
		Assert.False(GameManager.isPaused());
		Assert.True(On(p.actionButton));
		// The gift pause stops the game without showing the pause menu's sound button.
		PauseControl.PauseByOpenGift();
		Assert.True(GameManager.isPaused() && PauseControl.paused);
		Assert.False(p.enableSoundButton.gameObject.active || On(p.actionButton));
		PauseControl.UnpauseByOpenGift();
		Assert.False(GameManager.isPaused());
		Play(0.1f, KeyCode.Escape);
		// Retry reloads GameScene on the next frame, destroying the old PauseControl (p now tests
		// false) and making a new one.
		Pointer(p.transform.FindChild("Retry").GetComponent<UIButton>(), POINTER_INFO.INPUT_EVENT.TAP);
		Play(0.02f);
		Assert.False(p);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.True(Scenes.Pause);
		Play(0.02f, KeyCode.Escape);
		// Even under forced pause, Quit loads StartMenuScene and puts the time scale back to 1.
		GameManager.ForcePause(true);
		Pointer(Scenes.Pause.transform.FindChild("Quit").GetComponent<UIButton>(), POINTER_INFO.INPUT_EVENT.TAP);
		Play(0.02f);
		Assert.Equal("StartMenuScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ForcedAndPlainPause() {
		StartRun();
		// Escape twice toggles the plain pause on and off, so lifting the forced pause gives time
		// scale 1.
		GameManager.ForcePause(true);
		Play(0.1f, KeyCode.Escape);
		Play(0.1f, KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		GameManager.ForcePause(false);
		Assert.Equal(1, Time.timeScale);
		Play(0.1f, KeyCode.Escape);
		// A forced pause applied on top of a plain pause and then lifted leaves the plain pause in
		// place.
		GameManager.ForcePause(true);
		GameManager.ForcePause(false);
		Assert.True(GameManager.isPaused());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HelpOverlay() {
		StartRun();
		HelpPopupControl h = Scenes.Help;
		Transform fly = h.transform.FindChild("flyHelp"), terrain = h.transform.FindChild("terrainHelp");
		Play(0.1f, KeyCode.Escape);
		// Opened from the pause menu while running, help shows the terrain page and hides the
		// pause menu's sound button.
		h.ShowHelpFromPause();
		Assert.True(terrain.gameObject.active && h.gameObject.active);
		Assert.False(fly.gameObject.active || h.pcInstructions.gameObject.active || On(h.actionButton) || Scenes.Pause.enableSoundButton.gameObject.active);
		// Back closes help and brings the pause menu's sound button back.
		h.Back();
		Assert.False(h.gameObject.active);
		Assert.True(Scenes.Pause.enableSoundButton.gameObject.active);
		// On WindowsPlayer in flying mode, ShowHelp picks the fly page and the PC instructions.
		// The mode matters only at the call, so resetting it right after does not change the page.
		Application.platform = RuntimePlatform.WindowsPlayer;
		Character.Instance.mode = Character.Mode.Flying;
		h.ShowHelp();
		Character.Instance.mode = Character.Mode.Running;
		Assert.True(fly.gameObject.active && h.pcInstructions.gameObject.active);
		Assert.False(terrain.gameObject.active);
		// Space closes help and resumes the game with the buttons on.
		Play(0.1f, KeyCode.Space);
		Assert.False(h.gameObject.active || GameManager.isPaused());
		Assert.True(On(h.actionButton) && On(h.pauseButton));
	}

	[Fact]
	public void ConsumableItems() {
		StartRun();
		Play(1);
		Assert.True(Shown(Items.extraLife) && Shown(Items.startingBoost1));
		LifeManager.Instance.lives = 2;
		// F1 uses an extra life: lives go from 2 to 3, and the saved count and label both read 0.
		Play(0.1f, KeyCode.F1);
		Assert.Equal(3, LifeManager.Instance.lives);
		Assert.Equal(0, PlayerPrefs.GetInt("ExtraLifeCount"));
		Assert.Equal("0", Items.extraLife.GetComponentInChildren<SpriteText>().Text);
		// F3 uses Boost2, putting the character in StartingBoost at level 1.
		Play(0.1f, KeyCode.F3);
		Assert.Equal(Character.Mode.StartingBoost, Character.Instance.mode);
		Assert.Equal(1, AvatarChangesManager.Instance.startingBoost.level);
		Assert.Equal(0, PlayerPrefs.GetInt("Boost2Count"));
		// The items are still shown 1 s after use and gone 1.5 s later, except startingBoost1.
		Play(1);
		Assert.True(Shown(Items.extraLife));
		Play(1.5f);
		Assert.False(Shown(Items.extraLife) || Shown(Items.startingBoost2));
		Assert.True(Shown(Items.startingBoost1));
		// Tapping the empty extra-life item opens the buy prompt at index 2 and pauses.
		Buy.index = 0;
		Pointer(Items.extraLife.GetComponentInChildren<UIStateToggleBtn>(), POINTER_INFO.INPUT_EVENT.TAP);
		Play(0.04f);
		Assert.Equal(2, Buy.index);
		Assert.True(Buy.instance.confirm.active && GameManager.isPaused());
	}

	[Fact]
	public void BuyPromptIndexPerItem() {
		foreach(string g in new[] { "ExtraLife", "Boost1", "Boost2", "Boost3" })
			PlayerPrefs.SetInt(g + "Count", 0);
		StartRun();
		Buy.index = 0;
		// Each empty item sets its own prompt index and icon: Boost1 gives 3, ExtraLife 2, Boost3
		// 5 and Boost2 4.
		HUDConsumableItem[] items = { Items.startingBoost1, Items.extraLife, Items.startingBoost3, Items.startingBoost2 };
		string[] icons = { "ConsumableBoost1", "ConsumableLife", "ConsumableBoost3", "ConsumableBoost2" };
		int[] index = { 3, 2, 5, 4 };
		for(int i = 0; i < 4; i++) {
			items[i].ConsumeItem();
			Assert.Equal(index[i], Buy.index);
			Assert.Equal(icons[i], Buy.instance.icon.spriteName);
		}
		Assert.Equal("价格3元", Buy.instance.price.text);
		// Consuming an empty item leaves the mode at Running.
		Assert.Equal(Character.Mode.Running, Character.Instance.mode);
	}

	[Fact]
	public void ExtraLifeAtFullLives() {
		StartRun();
		// At full lives (3) the extra life is kept: the count stays 1 and the item stays on
		// screen.
		Play(0.1f, KeyCode.F1);
		Play(2);
		Assert.True(Shown(Items.extraLife));
		Assert.Equal(3, LifeManager.Instance.lives);
		Assert.Equal(1, InventoryDispatcher.ConsumableByType(ItemData.ItemGroup.ExtraLife).count);
		Assert.Equal("1", Items.extraLife.GetComponentInChildren<SpriteText>().Text);
	}
}

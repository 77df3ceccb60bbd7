/*
 * Drives whole runs of the game scene and checks the starting boost, the bird transformation,
 * enemy hits, stomps, weapon hits, platform extensions, the camera reset and the life icons. Run
 * sets the extension preference before StartRun so the run starts with it. Foe spawns an enemy dx
 * units ahead of the hero on x, so each test puts danger at a known distance and then plays fixed
 * spans of 0.02 s frames.
 */
using UnityEngine;
using Xunit;

public class RunTests : SceneTest {
	static Character Run(int extension = 0) {
		PlayerPrefs.SetInt("ExtensionEquipped", extension);
		StartRun();
		return Character.Instance;
	}

	static Enemy Foe(float dx) {
		return Spawner.Spawn(Scenes.EnemyPrefab, Character.Instance.transform.position + new Vector3(dx, 0, 0), Quaternion.identity).GetComponent<Enemy>();
	}

	static int Lives { get { return LifeManager.Instance.lives; } }

	static GameObject[] Extensions() {
		// Keeps only active instances spawned from the extension prefab, so pooled ones that went
		// inactive are not counted.
		return System.Array.FindAll(Spawner.All(AvatarChangesManager.Instance.extension.spawnerPrefab.extensionPrefab.gameObject), g => g.active);
	}

	[Fact]
	public void StartingBoostFlight() {
		Character c = Run();
		float x = c.transform.position.x;
		AvatarChangesManager.EnableStartingBoost(1);
		Assert.Equal(Character.Mode.StartingBoost, c.mode);
		Assert.True(c.CometMode);
		Play(6.5f);
		Assert.Equal(Character.Mode.Running, c.mode);
		Assert.False(c.CometMode);
		Assert.True(c.controller.isGrounded);
		// The boost has carried the hero onto a platform that begins at least 100 units past where
		// the run stood.
		Assert.True(PlatformController.CurrentPlatform.WorldBegin().x - x >= 100);
	}

	[Fact]
	public void BirdTransformation() {
		Character c = Run();
		Transform item = HUDConsumableItensControl.Instance.extraLife.transform;
		Buy.instance.Bird();
		// Buying the bird leaves its counter at 0 and starts the transformation with the god rays
		// off.
		Assert.Equal("0", Buy.instance.item6Num.text);
		Assert.Equal(Character.Mode.Transforming, c.mode);
		Assert.False(Transforming.Instance.godRays.renderer.enabled);
		Play(1.2f);
		Assert.Equal(Character.Mode.Flying, c.mode);
		Assert.Equal(1, Flying.Instance.numberOfEagleForms);
		Assert.True(c.meshs.flying.active && !c.meshs.running.active);
		Assert.True(item.position.y < 0 && Camera.main.transform.position.y > 7);
		// At 5.5 s in total the bird form has ended: the running mesh is back, comet mode is on
		// and the item is above 0 again; 2 s later comet mode is off.
		Play(4.3f);
		Assert.Equal(Character.Mode.Running, c.mode);
		Assert.True(c.meshs.running.active && c.CometMode && item.position.y > 0);
		Assert.True(Transforming.Instance.godRays.renderer.enabled);
		Play(2);
		Assert.False(c.CometMode);
	}

	[Fact]
	public void EnemyHitEndsRun() {
		Run();
		Foe(3);
		Play(0.5f);
		// A first hit costs one life, taking the count from 3 to 2.
		Assert.Equal(2, Lives);
		AvatarChangesManager.EnableContinue(true);
		LifeManager.Instance.lives = 1;
		Foe(3);
		Play(0.5f);
		// With continue enabled, a hit on the last life pauses the game and shows the continue
		// popup instead of ending the run; Fuhuo then resumes with lives still at 1.
		Assert.True(ContinuePopupControl.Instance.gameObject.active && GameManager.isPaused());
		ContinuePopupControl.Instance.Fuhuo();
		Assert.True(Lives == 1 && !GameManager.isPaused() && !ContinuePopupControl.Instance.gameObject.active);
		AvatarChangesManager.EnableContinue(false);
		Foe(3);
		Play(0.5f);
		// With continue disabled the same hit loads the results scene.
		Assert.Equal("ResultsScene", Application.loadedLevelName);
	}

	[Fact]
	public void BootsStomp() {
		PlayerPrefs.SetInt("BootsEquipped", 1);
		PlayerPrefs.SetInt("BootsLevel", 3);
		Character c = Run();
		// An enemy that goes live after the run switched the boots on.
		Enemy e = Foe(4.5f);
		// Space is held for the first frame only. The expectations are a dead, inactive enemy, 30
		// points and no life lost.
		Play(0.6f, KeyCode.Space);
		Assert.False(e.alive || e.gameObject.active);
		Assert.Equal(30, GameManager.TotalScore);
		Assert.Equal(3, Lives);
		// A plain jump is down to 3.3 by now; the stomp bounced it higher.
		Assert.True(c.transform.position.y > 4.5f);
	}

	[Fact]
	public void WeaponHitOncePerOverlap() {
		WeaponHit w = Scenes.Add<WeaponHit>(Run().gameObject, "Weapon");
		w.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		w.transform.localPosition = Vector3.zero;
		Scenes.Live();
		int n = 0;
		w.OnHit += e => n++;
		Enemy foe = Foe(3);
		Play(0.5f);
		// The event fires once for the whole 0.5 s overlap with one foe; a fresh foe spawned after
		// the first is destroyed counts again.
		Assert.Equal(1, n);
		Spawner.Destroy(foe.gameObject);
		Foe(3);
		Play(0.5f);
		Assert.Equal(2, n);
	}

	[Fact]
	public void CharacterHitOncePerEnableUnlessComet() {
		Character c = Run();
		Enemy e = Foe(3);
		Play(0.5f);
		c.transform.position -= new Vector3(5, 0, 0);
		Play(0.5f);
		// Stepping back 5 units and meeting the same enemy again costs no second life; only a
		// newly spawned enemy takes the count from 2 to 1.
		Assert.Equal(2, Lives);
		Spawner.Destroy(e.gameObject);
		Foe(3);
		Play(0.5f);
		Assert.Equal(1, Lives);
		AvatarChangesManager.EnableNaturesEssence();
		e = Foe(3);
		Play(0.5f);
		// After EnableNaturesEssence, contact kills the foe and the hero keeps its one life.
		Assert.Equal(1, Lives);
		Assert.False(e.alive || e.gameObject.active);
	}

	[Fact]
	public void PlatformExtensions() {
		Character c = Run(1);
		GameManager.Score(10);
		// Past x 30 a platform (70 to 110) comes live with an extension at each end.
		Play(3.2f);
		GameObject[] ext = Extensions();
		Assert.Equal(2, ext.Length);
		// Each extension sits 2 units past its platform's end, at 68 and 112 for a platform
		// running from 70 to 110.
		Assert.Equal(68, ext[0].transform.position.x, 3);
		Assert.Equal(112, ext[1].transform.position.x, 3);
		// Appearing costs nothing: they touched no one yet.
		Assert.Equal(10, GameManager.TotalScore);
		// Their tops are flush with the ground, so one is put in the hero's way.
		float x = c.transform.position.x;
		ext[0].transform.position = c.transform.position + new Vector3(2, 0, 0);
		Play(0.2f);
		// Touching an extension costs 5 points, taking the score from 10 to 5, and records a
		// LastUsed point ahead of where the hero stood.
		Assert.Equal(5, GameManager.TotalScore);
		Assert.True(Extension.LastUsed.x > x);
		Play(4);
		Spawner.Destroy(PlatformController.CurrentPlatform.gameObject);
		// Destroying the current platform also takes its extensions out of the active set.
		Assert.Empty(Extensions());
	}

	[Fact]
	public void ExtensionSpawnConditions() {
		Transform hero = Run(1).transform;
		Platform p = PlatformController.CurrentPlatform;
		// Score 9 gives none; score 10 with LastUsed only 19 units back gives none; score 10 with
		// 20 units back gives a pair; and another platform going live while that pair shows leaves
		// the count at 2.
		int[] expected = { 0, 0, 2, 2 };
		for(int i = 0; i < 4; i++) {
			GameManager.TotalScore = i == 0 ? 9 : 10;
			Extension.LastUsed = hero.position - new Vector3(i == 1 ? 19 : 20, 0, 0);
			// The last case re-enables another platform (the tutorial's) while p's extensions show.
			GameObject g = i == 3 ? Scenes.Tutorial.tutorialPlatform.gameObject : p.gameObject;
			Spawner.Destroy(g);
			// Destroying and re-enabling the platform brings it live again from the pool.
			g.SetActiveRecursively(true);
			Play(0.2f);
			Assert.Equal(expected[i], Extensions().Length);
		}
	}

	[Fact]
	public void UpCheckerResetsCamera() {
		Character c = Run();
		Transform cam = CameraRunning.Instance.myTransform;
		c.transform.position += new Vector3(0, 20, 0);
		Host.Frame(0.02f);
		// One frame after the hero rises 20 units, the camera is reset to 2 above the hero's y.
		Assert.Equal(c.transform.position.y + 2, cam.position.y, 2);
		// Still above after the report: no second report until it comes back into view.
		cam.position -= new Vector3(0, 20, 0);
		Host.Frame(0.02f);
		Assert.True(c.transform.position.y - cam.position.y > 8);
	}

	[Fact]
	public void LifeIcons() {
		Run();
		string icons = "";
		Foe(3);
		Play(0.5f);
		foreach(Life l in LifeManager.Instance.icons)
			icons += l.GetComponent<UIStateToggleBtn>().StateName;
		// After one hit the icons read On, On, Off, with the lost life turning the last icon off.
		Assert.Equal("OnOnOff", icons);
	}
}

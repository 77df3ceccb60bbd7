/*
 * Walks the tutorial from its toggle button through the jump, attack and flap steps, checking the
 * info text and the HUD's move and attack blocks at each stage. Play with a key holds it for one
 * frame, so each call stands for one tap, and the waits between calls let each step's timers run.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest {
	[Fact]
	public void TutorialSteps() {
		Game();
		UIStateToggleBtn toggle = Scenes.Tutorial.button;
		Assert.Equal("On", toggle.StateName);
		Pointer(toggle, POINTER_INFO.INPUT_EVENT.TAP);
		// A tap takes effect after a frame, and two taps turn RunTutorial off and back on.
		Host.Frame(0.02f);
		Assert.False(Profile.RunTutorial);
		Pointer(toggle, POINTER_INFO.INPUT_EVENT.TAP);
		Host.Frame(0.02f);
		Assert.True(Profile.RunTutorial);

		TutorialEventChanger changer = Scenes.Add<TutorialEventChanger>(null, "Changer");
		changer.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		changer.transform.position = new Vector3(22, 2, 0);
		changer.onAttackBlocked = false;
		Scenes.Live();
		HUD hud = HUD.Instance;
		TutorialInfo info = TutorialInfo.Instance;
		SpriteText text = info.infoText.GetComponent<SpriteText>();
		Play(0.1f, KeyCode.KeypadEnter);
		// Leaving the briefing starts the tutorial with both moving and attacking blocked.
		Assert.True(Tutorial.Running && hud.onMoveBlocked && hud.onAttackBlocked);
		Play(0.2f);
		Assert.StartsWith("Run as far", text.Text);
		Assert.True(info.isShowing());
		Play(0.5f);
		Assert.Contains("jump", text.Text);
		Assert.False(hud.onMoveBlocked);
		Play(0.1f, KeyCode.Space);
		// The jump ends its step and blocks movement again.
		Assert.True(hud.onMoveBlocked);
		Play(0.6f);
		Assert.Contains("attack", text.Text);
		Assert.False(hud.onAttackBlocked);
		Assert.True(info.isShowing());	// the welcome step's timer ended before, and hid nothing of the later steps
		Play(0.1f, KeyCode.X);
		Assert.True(hud.onAttackBlocked);
		Play(1);
		// The changer at (22, 2, 0) is set not to block attacks, and after this second the test
		// expects attack open and move still blocked.
		Assert.True(hud.onMoveBlocked && !hud.onAttackBlocked);

		// Past x 60 plain platforms behind go back to the pool; the tutorial's stays.
		GameObject platform = Scenes.Tutorial.tutorialPlatform.gameObject;
		Play(4);
		Assert.True(platform.active);
		GameManager.BlessedStonePicked();
		Play(1.2f);
		Assert.Contains("flap", text.Text);
		for(int i = 0; i < 4; i++)
			Play(0.2f, KeyCode.Space);
		// Four flaps keep the tutorial on; the fifth turns RunTutorial off, and a second later
		// every tutorial object is inactive.
		Assert.True(Profile.RunTutorial);
		Play(0.2f, KeyCode.Space);
		Assert.False(Profile.RunTutorial);
		Play(1);
		Assert.False(Tutorial.Running || info.gameObject.active || Scenes.Tutorial.gameObject.active || platform.active);
	}

	[Fact]
	public void FlapsStepEndsOnLanding() {
		Game();
		Play(0.1f, KeyCode.KeypadEnter);
		// The jump and attack steps end on their keys, each blocking its event again.
		Play(0.8f);
		Play(0.1f, KeyCode.Space);
		Play(0.6f);
		Play(0.1f, KeyCode.X);
		Play(1);
		GameManager.BlessedStonePicked();
		Play(1.2f);
		Assert.Contains("flap", TutorialInfo.Instance.infoText.GetComponent<SpriteText>().Text);
		Assert.True(HUD.Instance.onAttackBlocked);
		// Without any flaps the step ends once the hero is running again, leaving the tutorial off
		// and nothing blocked.
		Play(4);
		Assert.Equal(Character.Mode.Running, Character.Instance.mode);
		Assert.False(Profile.RunTutorial || HUD.Instance.onMoveBlocked || HUD.Instance.onAttackBlocked);
	}
}

/*
 * Holds the run's shared state in statics: a pause made of two flags, where either one sets
 * Time.timeScale to 0, and the crystal total. A hit takes a life and shows visualHit. At zero
 * lives the continue popup opens if allowed; otherwise EndRun stores the distance and crystals in
 * GameResult and loads the results scene.
 */
using UnityEngine;

/// <summary>
/// The run: pause state, score, hits and lives, and its end.
/// </summary>
public class GameManager : MonoBehaviour {
	/// <summary>Period of the repeated updates that need not run every frame.</summary>
	public const float UpdateTime = 0.1f;

	public static GameManager Instance;
	public static int TotalScore;

	public Character character;
	public VisualHit visualHit;

	/// <summary>
	/// These are static, so a pause outlives its scene. Awake and EndRun clear both, or the next
	/// scene would start with Time.timeScale at 0.
	/// </summary>
	static bool paused, forced;
	float startX;

	void Awake () {
		Instance = this;
		TotalScore = 0;
		forced = false;
		Pause(false);
	}

	void Start () {
		startX = character.transform.position.x;
	}

	public static void Pause (bool state) {
		paused = state;
		Time.timeScale = isPaused() ? 0 : 1;
	}

	public static void ForcePause (bool state) {
		forced = state;
		Time.timeScale = isPaused() ? 0 : 1;
	}

	public static bool isPaused () {
		return paused || forced;
	}

	public static void Play () {
		Pause(false);
		HUDConsumableItensControl.Instance.Show();
		AvatarChangesManager.Instance.SelectAttackEquip();
		if(Profile.RunTutorial)
			Tutorial.Run();
	}

	public static void Score (int amount) {
		TotalScore += amount;
	}

	public static void ExtensionUsed () {
		Extension.LastUsed = Character.Instance.myTransform.position;
	}

	public static void BlessedStonePicked () {
		Transforming.Instance.TransformToMode(Character.Mode.Flying);
	}

	public static void CharacterHit (Enemy enemy) {
		LifeManager.Instance.lives--;
		Instance.visualHit.gameObject.active = true;

		// The lives setter clamps at 0, so every later hit at 0 lives also falls through to the
		// ending below.
		if(LifeManager.Instance.lives > 0)
			return;
		if(AvatarChangesManager.CanContinue)
			ContinuePopupControl.Instance.Show();
		else
			EndRun();
	}

	/// <summary>
	/// Records the run's distance and crystals and shows the results.
	/// </summary>
	public static void EndRun () {
		// The cast truncates toward zero: a Start x of 2.0 and an end x of 153.7 give 151.
		GameResult.Distance = (int)(Instance.character.transform.position.x - Instance.startX);
		GameResult.Crystals = TotalScore;
		forced = false;
		Pause(false);
		Application.LoadLevel("ResultsScene");
	}

	public static void CharacterOutOfScreen () {
		CameraRunning.Instance.Reset();
	}
}

using UnityEngine;

/// <summary>
/// Offered at death (game paused): revive with one life or give up and end the run.
/// </summary>
public class ContinuePopupControl : MonoBehaviour {
	public static ContinuePopupControl Instance;

	void Awake () {
		Instance = this;
		gameObject.SetActiveRecursively(false);
	}

	public void Show () {
		gameObject.SetActiveRecursively(true);
		HUD.Instance.Block();
		GameManager.Pause(true);
	}

	public void Fuhuo () {
		LifeManager.Instance.lives++;
		gameObject.SetActiveRecursively(false);
		HUD.Instance.Unblock();
		GameManager.Pause(false);
	}

	/// <summary>
	/// The give-up button's handler.
	/// </summary>
	public void GiveUp () {
		GameManager.EndRun();
	}
}

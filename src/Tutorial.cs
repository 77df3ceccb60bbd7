/*
 * Scene singleton that switches tutorial objects on and off and reports whether the tutorial is
 * running; every static method does nothing when no instance exists. Run enables the platform and
 * the info panel, fixes the camera, blocks HUD events and sets the flag. Disable turns the objects
 * off, deactivates itself and clears the flag.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour  {
	private static Tutorial _instance;
	private static Tutorial Instance {
		get {
			if(_instance == null)
				_instance = (Tutorial) FindObjectOfType(typeof(Tutorial));
			if(_instance == null)
				Debug.Log("Tutorial not loaded.");
			
			return _instance;
		}
	}

	public static bool Running {
		get {
			if(Instance == null)
				return false;
			return Instance._running ;
		}
	}

	private bool _running = false;
	public TutorialPlatform tutorialPlatform;
	public UIStateToggleBtn button;
	
	private void Awake() {
		_instance = this;
	}
	
	// Use this for initialization
	private void Start () {
		// At start the toggle button shows the tutorial setting saved in the profile.
		string toggle = Profile.RunTutorial ? "On" : "Off";
		button.SetToggleState(toggle);
	}
	
	public static void Run() {
		if(Instance == null)
			return;
		Instance.ChangeObjectsState(true);
		CameraRunning.Instance.FixCamera();
		HUD.Instance.BlockEvents();
		Instance._running = true;
	}
	
	public static void Disable() {
		if(Instance == null)
			return;
		Instance.ChangeObjectsState(false);
		Instance.gameObject.SetActiveRecursively(false);
		Instance._running = false;
	}
	
	protected void ChangeObjectsState(bool active) {
		if(tutorialPlatform)
			tutorialPlatform.enabled = active;
		TutorialInfo.Instance.gameObject.SetActiveRecursively(active);
	}
	
	protected void ChangeButtonState() {
		// Flips only the saved setting; the toggle button's state is not changed here.
		Profile.RunTutorial = !Profile.RunTutorial;
	}
}

/*
 * Shows up to three current missions on a paused pre-play screen and disables the colliders of the
 * special, action and pause buttons meanwhile. It also fills the shop's bird and wudi counts.
 * Space or keypad Enter starts play: the camera depth is raised, the mask and this panel are
 * hidden, the colliders are re-enabled and the game resumes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrentMissions : MonoBehaviour {
	public UIButton specialButton, actionButton, pauseButton;
	public UIMission mission1, mission2, mission3;
	public GameObject Mask;
	
	public Camera camera;
	
	private Dictionary<int, UIMission> dictionary;
	
	
	private void Awake() {
		// Maps slot index to mission widget; Start looks up keys 0 to 2 only.
		dictionary = new Dictionary<int, UIMission>();
		dictionary.Add(0, mission1);
		dictionary.Add(1, mission2);
		dictionary.Add(2, mission3);
	}
	
	private void Start() {
        
        GameManager.Pause(true);
		EnableButtons(false);
		List<Mission> list = MissionManager.CurrentMissions();
		for(int i = 0; i < 3; ++i) {
			// Slots past the end of the list get null and their widget is hidden; with two
			// missions, slot 2 is deactivated.
			Mission mission = i < list.Count ? list[i] : null;
			UIMission uiMission = dictionary[i];
			
			if(mission == null) {
				uiMission.gameObject.SetActiveRecursively(false);
				continue;
			}
			
			uiMission.Title = mission.Title;
			uiMission.Description = mission.Description;
			uiMission.Icon = mission.Icon;
		}
		Buy.instance.item5Num.text = HUDConsumableItensControl.Instance.GetWudiItem().count.ToString();
		Buy.instance.item6Num.text = HUDConsumableItensControl.Instance.GetBirdItem().count.ToString();
		// A count of zero or less enables that item's buy element.
		if(HUDConsumableItensControl.Instance.GetBirdItem().count <= 0)
		{		
			Buy.instance.bird.enabled = true;
		}
		if(HUDConsumableItensControl.Instance.GetWudiItem().count <= 0)
		{
			Buy.instance.wudi.enabled = true;
		}
	}
	
	private void Update() {
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.KeypadEnter))
			Play();
	}
	
	private void EnableButtons(bool enabled) {
		// Each button is checked for a collider first, so a button without a BoxCollider is
		// skipped rather than accessed.
		if(specialButton.GetComponent<BoxCollider>() != null)
			specialButton.GetComponent<BoxCollider>().enabled = enabled;
		if(actionButton.GetComponent<BoxCollider>() != null)
			actionButton.GetComponent<BoxCollider>().enabled = enabled;
		if(pauseButton.GetComponent<BoxCollider>() != null)
			pauseButton.GetComponent<BoxCollider>().enabled = enabled;
	}
	
	private void Play() {
		camera.depth = 2;
		Mask.active = false;
		gameObject.SetActiveRecursively(false);
		EnableButtons(true);
		GameManager.Play();
	}
}

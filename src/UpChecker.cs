/*
 * While the game is unpaused and the character is running, reports once to the game manager when
 * the character rises more than 8 units above the running camera.
 */
using UnityEngine;

public class UpChecker : MonoBehaviour {
	
	bool visible = true;
	
	float outOfScreenHeight = 8;
	
	void Update () {
		if(GameManager.isPaused() || Character.Instance.mode != Character.Mode.Running)
			return;
		
		float charY = Character.Instance.myTransform.position.y;
		float camY = CameraRunning.Instance.myTransform.position.y;
		
		float heightDifference = charY - camY;
		
		if(visible && heightDifference > outOfScreenHeight)
		{
			GameManager.CharacterOutOfScreen();
			visible = false;
		}
		
		// Recomputed every frame, so another report needs the character to come back within 8
		// units first.
		visible = (heightDifference <= outOfScreenHeight);
	}
}

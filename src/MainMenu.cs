/*
 * On start, hides the exit button on iPhone and saves the profile.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public Transform ExitButton;
	
	void Start()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ExitButton.gameObject.SetActiveRecursively(false);
		}

		Profile.Save(); // 27.12.2012: Savind profile init at mainmenu 
	}
}

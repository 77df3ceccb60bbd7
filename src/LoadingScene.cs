/*
 * Runs a loading screen when enabled. It disables the listed objects and starts loading GameScene
 * asynchronously. Every half second it moves the single active state to the next button, which
 * makes a cycling indicator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LoadingScene : MonoBehaviour
{
	public List<Transform> objectsToBeDisabled;
	public List<Transform> buttons;
	
	private int currentIndex = 0;
	
	private float timePassed = 0.0f;

    void Update()
    {
		timePassed += Time.deltaTime;
		
		// Elapsed time resets to zero rather than subtracting 0.5, so any overshoot past the half
		// second is dropped.
		if (timePassed < 0.5f)
		{
			return;
		}
		
		timePassed = 0.0f;
		
		buttons[currentIndex].GetComponent<UIButton>().SetControlState( UIButton.CONTROL_STATE.DISABLED );
		
		// With three buttons the index runs 0, 1, 2, 0; buttons must not be empty or the indexing
		// throws.
		currentIndex = currentIndex < (buttons.Count - 1) ? currentIndex + 1: 0;
		
		buttons[currentIndex].GetComponent<UIButton>().SetControlState( UIButton.CONTROL_STATE.ACTIVE );
    }
		
	void OnEnable()
	{
		StartCoroutine("load", "GameScene");
	}
	
	public IEnumerator load( string sceneName )
	{
		currentIndex = 0;
		timePassed = 0.0f;
		
		for (int i = 0; i < buttons.Count; ++i)
		{
			buttons[i].GetComponent<UIButton>().SetControlState( UIButton.CONTROL_STATE.DISABLED );
		}
		
		for (int i = 0; i < objectsToBeDisabled.Count; ++i)
		{	
			// Unassigned or destroyed entries are skipped.
			if (!objectsToBeDisabled[i])
			{
				continue;
			}
			
			objectsToBeDisabled[i].gameObject.SetActiveRecursively( false );
		}
		
		buttons[currentIndex].GetComponent<UIButton>().SetControlState( UIButton.CONTROL_STATE.ACTIVE );
		
		var asyncLoad = Application.LoadLevelAsync(sceneName);
		
		yield return asyncLoad;
	}
}

/*
 * Pause popup. Pausing blocks the HUD, pauses the game, shows the mask and drops the camera depth
 * to 0; unpausing reverses each step. The static paused flag is shared with the gift-opening
 * methods, which pause without showing the popup. Escape toggles pause unless the help or missions
 * screen is active. Space or keypad Enter only unpause.
 */
using UnityEngine;

public class PauseControl : MonoBehaviour {
    public UIButton specialButton;
    public UIButton actionButton;
    public UIButton pauseButton;

    public Options enableSoundButton;

    public Transform helpTransform;
    public Transform missionsTransform;

    public static bool paused = false;

    public GameObject Mask;
    
    public Camera camera;

    void Awake () {
        // Deactivates every child but reactivates this object itself, so Update keeps polling the
        // keyboard while the popup is hidden. HidePopup uses the same pair of calls.
        paused = false;
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
    }
  
    void OnEnable() {
        paused = false;
    }

    public void Pause() {

        HUD.Instance.Block();

        ShowPopup();

        GameManager.Pause(true);
        paused = true;
        
        Mask.active = true;

        camera.depth = 0f;
    }
    
    public void Unpause() {
        HidePopup();        

        HUD.Instance.Unblock();

        GameManager.Pause(false);
        paused = false;
        
        Mask.active = false;

        camera.depth = 2f;
    }
    
    void Update() {
        if(paused && (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
            Unpause();
        }
        else if(Input.GetKeyDown (KeyCode.Escape) && !missionsTransform.gameObject.active && !helpTransform.gameObject.active) {
            if(!paused) {
                Pause();
            }
            else {
                Unpause();
            }
        }
    }
    
    public void ShowPopup() {
        // Tells the sound option to skip its OnEnable handling, because reactivating the popup
        // fires it.
        enableSoundButton.mustIgnoreOnEnable = true;
        gameObject.SetActiveRecursively(true);
    }
    
    public void HidePopup() {
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
    }

    void Retry() {
        Debug.Log("Pause - Retry");
        Unpause ();
        Application.LoadLevel ("GameScene");
    }

    void Quit() {
        Unpause ();
        Time.timeScale = 1;
        Application.LoadLevel ("StartMenuScene");
    }

    public static void PauseByOpenGift() {
        HUD.Instance.Block();

        GameManager.Pause(true);
        paused = true;
    }
    
    public static void UnpauseByOpenGift() {
        HUD.Instance.Unblock();

        GameManager.Pause(false);
        paused = false;
    }
}

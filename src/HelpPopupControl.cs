/*
 * Help screen shown in place of the pause popup. Showing it hides the pause popup, activates this
 * object, disables the colliders of the special, action and pause buttons, and turns off the help
 * page for the other mode. Play closes it, restores those colliders and unpauses the game. Back
 * closes it and reopens the pause popup without unpausing. Space or keypad Enter acts as Play
 * while the screen is shown.
 */
using UnityEngine;

public class HelpPopupControl : MonoBehaviour {
    GameObject terrainHelp;
    GameObject flyHelp;

    public PauseControl pausePopup;

    public UIButton specialButton;
    public UIButton actionButton;
    public UIButton pauseButton;

    public Transform pcInstructions;
    
    public CurrentMissions currentMissions;
    
    void Awake() {
        // The children must be named terrainHelp and flyHelp. FindChild returns null otherwise,
        // and reading gameObject then throws.
        terrainHelp = transform.FindChild("terrainHelp").gameObject;
        flyHelp = transform.FindChild("flyHelp").gameObject;
    }
    
    void Start() {
    }
    
    public void ShowHelp() {
        ShowHelp(false);
    }

    /// <summary>
    /// Picks the page from the character's current mode. It then shows the PC key instructions only
    /// in Windows editor or player builds and hides them elsewhere.
    /// </summary>
    public void ShowHelp(bool isFromPause) {
        if(GameManager.Instance.character.mode == Character.Mode.Flying) {
            ShowFlyHelp();
        }
        else {
            ShowTerrainHelp();
        }

        if(pcInstructions) {
            if ((Application.platform == RuntimePlatform.WindowsEditor) || (Application.platform == RuntimePlatform.WindowsPlayer)) {
                pcInstructions.gameObject.SetActiveRecursively(true);
            }
            else {
                pcInstructions.gameObject.SetActiveRecursively(false);
            }
        }
    }
    
    public void ShowHelpFromPause() {
        ShowHelp(true);
    }
    
    void ShowTerrainHelp() {
        pausePopup.HidePopup();
        // Recursive activation turns both help pages on, so the page for the other mode is
        // switched off afterwards.
        gameObject.SetActiveRecursively(true);
        
        Block();

        flyHelp.SetActiveRecursively(false);
    }
    
    void Update() {
        // Update runs only while this object is active, so these keys act only while help is on
        // screen.
        if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
            Play();
        }
    }
    
    public void Play() {
        gameObject.SetActiveRecursively(false);
        Unblock();
        Debug.Log("Help - Play");
        GameManager.Pause(false);
    }
    
    public void Back() {
        gameObject.SetActiveRecursively(false);
        pausePopup.ShowPopup();
    }
    
     void ShowFlyHelp() {
        pausePopup.HidePopup();
        gameObject.SetActiveRecursively(true);
        
        Block();

        terrainHelp.SetActiveRecursively(false);
    }

    void Block() {
        if(specialButton.GetComponent<BoxCollider>() != null) {
            specialButton.GetComponent<BoxCollider>().enabled = false;
        }
        if(actionButton.GetComponent<BoxCollider>() != null) {
            actionButton.GetComponent<BoxCollider>().enabled = false;
        }
        if(pauseButton.GetComponent<BoxCollider>() != null) {
            pauseButton.GetComponent<BoxCollider>().enabled = false;
        }
    }

    void Unblock(){
        if(specialButton.GetComponent<BoxCollider>() != null) {
            specialButton.GetComponent<BoxCollider>().enabled = true;
        }
        if(actionButton.GetComponent<BoxCollider>() != null) {
            actionButton.GetComponent<BoxCollider>().enabled = true;
        }
        if(pauseButton.GetComponent<BoxCollider>() != null) {
            pauseButton.GetComponent<BoxCollider>().enabled = true;
        }
    }
}

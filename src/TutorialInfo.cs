/*
 * Tutorial text panel that slides between a show position and a hide position, optionally
 * force-pausing the game while shown. Show sets the text, targets the show position, lowers the UI
 * camera depth and blocks HUD items and the shop. Hide reverses each of these. After
 * DisableWhenHide, the panel deactivates itself and disables the tutorial once it is back near the
 * hide position.
 */
using UnityEngine;

public class TutorialInfo : MonoBehaviour {
    private static TutorialInfo instance = null;
    public static TutorialInfo Instance {
        get {
            // The lazy lookup covers callers that run before Awake has set the instance.
            if (!instance) {
                instance = FindObjectOfType(typeof(TutorialInfo)) as TutorialInfo;
            }
            return instance;
        }
    }

    public TutorialHighlight highlight = null;
    public LanguageText infoText;
    public Camera uicamera = null;

    protected static float moveSpeed;
    protected static Vector3 showPosition;
    protected static Vector3 hidePosition;
    
    protected bool disableWhenHide = false;
    protected bool showing = false;
    protected Vector3 toPosition;
    
    protected Transform myTransform;
    
    protected bool paused;
    
    void Awake() {
        instance = this;
    }
    
    protected void Start() {
        myTransform = transform;

        moveSpeed = 10;
        // Both targets keep the parent's x. For a 768-pixel-tall screen, the show y is 268.8 and
        // the hide y is 768/2+64 = 448.
        showPosition = new Vector3(myTransform.parent.position.x, Screen.height*0.35f, 0);
        hidePosition = new Vector3(myTransform.parent.position.x, (Screen.height/2+64) , 0);
        
        toPosition = hidePosition;
    }
    
    protected void Update() {
        // Eases toward the target by a fraction DeltaTime*20 of the remaining distance each frame.
        // At a 0.016 step, that is about a third of the distance.
        myTransform.position = Vector3.Lerp(myTransform.position, toPosition, FakeDeltaTime.DeltaTime*20);

        // The easing never lands exactly on the target, so the 0.2 distance threshold decides when
        // hiding counts as finished.
        if(disableWhenHide && Vector3.Distance(myTransform.position, hidePosition) < 0.2f) {
            gameObject.SetActiveRecursively(false);

            Tutorial.Disable();
        }
	}
    
    public void Show(string textKey, bool changePause, Vector3 highlightPosition) {
        Show (textKey, changePause);
        
        highlight.Show(highlightPosition);
        
        uicamera.depth = 0;

        HUD.Instance.BlockItem();
        Buy.instance.Block();
    }
    
    public void Show(string textKey, bool changePause) {
        gameObject.SetActiveRecursively(true);
        
        infoText.UpdateTextKey(textKey);

        StateChanged(true, changePause, showPosition);

        uicamera.depth = 0;

        HUD.Instance.BlockItem();
        Buy.instance.Block();
    }
    
    public void Hide() {
        // Hide always passes true for the pause change, so it releases a forced pause even if Show
        // did not apply one.
        StateChanged(false, true, hidePosition);
        highlight.Hide();

        uicamera.depth = 2;

        HUD.Instance.UnblockItem();
        Buy.instance.UnBlock();
    }
    
    protected void StateChanged(bool newState, bool changePause, Vector3 newPosition) {
        if(changePause) {
            GameManager.ForcePause(newState);
            paused = newState;
        }
        
        showing = newState;
        
        toPosition = newPosition;
    }
    
    public void DisableWhenHide() {
        disableWhenHide = true;
    }
    
    public void DisableTutorial() {
        Profile.RunTutorial = false;
    }

    public void Unpause() {
        GameManager.ForcePause(false);
        paused = false;
    }
    
    public bool isPaused() {
        return paused;
    }
    
    public bool isShowing() {
        return showing;
    }
}

/*
 * Flying tutorial step. It waits for the character to enter flying mode, then shows the tutorial
 * text and counts move presses until maxFlaps is reached. It ends early if flying stops. Ending it
 * finishes the whole tutorial.
 */
using UnityEngine;

public class FlapsTutorialTrigger : TutorialTrigger {
    public int currentFlaps = 0;
    public int maxFlaps = 5;
    
    public override void OnTriggerEnter(Collider other) {
        // Entering the trigger only subscribes to the flying event, so setup waits until flying
        // starts. AddEvent then unsubscribes itself, so it runs once.
        Transforming.OnEnterFlyingMode += AddEvent;
    }

    protected override void AddEvent() {
        HUD.Instance.onMoveBlocked = false;
        
        TutorialInfo.Instance.Show(textKey, pause, highlightPosition.position);

        HUD.OnMoveButtonAction += OnMovePress;

        Transforming.OnEnterFlyingMode -= AddEvent;
        Transforming.OnExitFlyingMode += OnExitFlying;
    }
    
    protected override void RemoveEvent() {
        HUD.OnMoveButtonAction -= OnMovePress;
        Transforming.OnExitFlyingMode -= OnExitFlying;
    }
    
    protected void OnMovePress(bool pressed) {
        if(!pressed) {
            return;
        }

        // Only the first press, while the count is still 0, resumes play and unblocks HUD events.
        // With maxFlaps at 5, the step ends on the fifth press.
        if(currentFlaps == 0) {
            TutorialInfo.Instance.Unpause();
            HUD.Instance.UnblockEvents();
        }

        currentFlaps++;

        if(currentFlaps >= maxFlaps) {
            Desactive();
        }
    }

    protected void OnExitFlying() {
        Desactive();
    }

    protected override void Desactive() {
        base.Desactive();

        TutorialInfo.Instance.DisableWhenHide();
        
        // Ending this step ends the whole tutorial, leaving the HUD events unblocked.
        HUD.Instance.UnblockEvents();
        Profile.RunTutorial = false;
     }
}

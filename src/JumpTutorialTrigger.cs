/*
 * Tutorial step that unblocks the move button while active and ends on the first move press. Move
 * is blocked again when its events are removed.
 */
using UnityEngine;

public class JumpTutorialTrigger : TutorialTrigger {
    protected override void AddEvent() {
        HUD.OnMoveButtonAction += OnMovePress;

        HUD.Instance.onMoveBlocked = false;
    }
    
    protected override void RemoveEvent() {
        HUD.OnMoveButtonAction -= OnMovePress;

        HUD.Instance.onMoveBlocked = true;
    }
    
    protected void OnMovePress(bool pressed) {
        if(pressed) {
            Desactive();
        }
    }
}

/*
 * Tutorial step that blocks HUD events and ends itself after time seconds.
 */
using UnityEngine;

public class SimpleTutorialTrigger : TutorialTrigger {
    public float time = 0;

    protected override void AddEvent() {
        HUD.Instance.BlockEvents();
        
        Invoke("Desactive", time);
    }
    
    protected override void RemoveEvent() {
    }
}

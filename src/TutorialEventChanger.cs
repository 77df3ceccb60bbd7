/*
 * Trigger volume that copies its two blocked flags onto the HUD when any collider enters.
 */
using UnityEngine;

public class TutorialEventChanger : MonoBehaviour {    
    public bool onMoveBlocked = true;
    public bool onAttackBlocked = true;
    
    protected void OnTriggerEnter(Collider other) {        
        HUD.Instance.onMoveBlocked = this.onMoveBlocked;
        HUD.Instance.onAttackBlocked = this.onAttackBlocked;
    }
}

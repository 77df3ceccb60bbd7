/*
 * Tutorial step that lets the attack button through the HUD while it is active and ends on the
 * first attack press.
 */
using UnityEngine;

public class AttackTutorialTrigger : TutorialTrigger {
    protected override void AddEvent() {
        HUD.OnAttackButtonAction += OnAttackPress;

        HUD.Instance.onAttackBlocked = false;
    }
    
    protected override void RemoveEvent() {
        HUD.OnAttackButtonAction -= OnAttackPress;

        HUD.Instance.onAttackBlocked = true;
    }

    protected void OnAttackPress(bool pressed) {
        if(pressed) {
            Desactive();
        }
    }
}

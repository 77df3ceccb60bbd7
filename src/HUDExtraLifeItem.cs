/*
 * Extra-life button: F1 consumes one while the game is unpaused and the count isn't zero, and its
 * effect passes newLife to the control; it skips the running-mode check.
 */
using UnityEngine;

public class HUDExtraLifeItem : HUDConsumableItem {
	public int newLife;
	
	protected override void Update() {
		base.Update();
		if(GameManager.isPaused())
			return;
		
		if(itemData != null && itemData.count == 0)
			return;
		
		if(Input.GetKeyDown(KeyCode.F1))		
			ConsumeItem();
				
	}

	public override void ItemEffect () {
		HUDConsumableItensControl.Instance.UseItem(this, new object[] { newLife });	
	}
	
	public override bool AllowToUse() {
		return true;
	}
}

using UnityEngine;

public class HUDStartingBoostItem : HUDConsumableItem {
	public int startingBoostLevel;

	protected override void Update() {
		base.Update();
		if(GameManager.isPaused()) 
			return;
		
		if(itemData != null && itemData.count == 0)
			return;
		
		// Each boost answers only its own key, F2 to F4 for levels 1 to 3. These keys go through
		// ConsumeItem, so the count, save and buy prompt apply. Other levels have no key.
		if(startingBoostLevel == 1 && Input.GetKeyDown(KeyCode.F2))
			ConsumeItem();
		else if(startingBoostLevel == 2 && Input.GetKeyDown(KeyCode.F3))
			ConsumeItem();
		else if(startingBoostLevel == 3 && Input.GetKeyDown(KeyCode.F4))
			ConsumeItem();
	}
	
	public override void ItemEffect () {
		HUDConsumableItensControl.Instance.UseItem(this, new object[] { startingBoostLevel });
	}
}

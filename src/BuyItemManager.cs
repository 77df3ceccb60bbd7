using UnityEngine;

/// <summary>
/// The store popup's purchase: Popup fills in the item; the buy button calls BuyItem.
/// </summary>
public class BuyItemManager : MonoBehaviour
{
	public string itemName;
	public int price;
	public ItemData itemData;

	public void BuyItem()
	{
		Profile.TotalCoins -= price;
		if (itemData is ConsumableItemData)
			((ConsumableItemData)itemData).count++;
		else if (itemData is EquipmentItemData)
			((EquipmentItemData)itemData).level++;
		Profile.Save();
		Popup.instance.HidePopup();
		InventoryEquipmentManager.UpdateList();
	}
}

using UnityEngine;

/// <summary>
/// A list entry for a piece of equipment (itemData an EquipmentItemData): a tap equips it.
/// </summary>
public class Equipment : Invetory
{
	public void ClickMe()
	{
		foreach (EquipmentItemData data in InventoryDispatcher.Instance.equipments)
			data.equipped = data == itemData;
		Profile.Save();
	}

	override public void Init(string name, string description, string price)
	{}

	override public void Init(string name, string description)
	{}

	override public void Unequip()
	{}
}

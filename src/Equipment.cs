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
	{
		Init(name, description);
	}

	override public void Init(string name, string description)
	{
		itemName.Text = name;
		itemDescription.Text = description;
	}

	override public void Unequip()
	{
		((EquipmentItemData)itemData).equipped = false;
		Profile.Save();
	}
}

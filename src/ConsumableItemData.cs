/*
 * A consumable item's data: ItemData plus the number the player owns.
 */
using UnityEngine;

public class ConsumableItemData : ItemData
{
	public int count;
}

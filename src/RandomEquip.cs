using UnityEngine;

/// <summary>
/// The random-equipment pickup, offered only to a player with no equipment equipped.
/// </summary>
public class RandomEquip : MonoBehaviour
{
	public static bool UseRandomEquipInGame()
	{
		return InventoryDispatcher.EquippedEquipment() == null;
	}
}

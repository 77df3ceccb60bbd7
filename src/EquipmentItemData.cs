using UnityEngine;

/// <summary>
/// Equipment: level 0 is not owned, each purchase raises it; at most one is equipped.
/// </summary>
public class EquipmentItemData : ItemData
{
	public int level;
	public string littleDescription;
	public bool equipped;
}

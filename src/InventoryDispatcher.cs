using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent holder of the item data: its children's ItemData components, in order. Counts and
/// equipment state are read from PlayerPrefs at Awake and written by Profile.Save.
/// </summary>
public class InventoryDispatcher : MonoBehaviour
{
	public static InventoryDispatcher Instance;

	[HideInInspector] public ItemData[] items;
	[HideInInspector] public List<EquipmentItemData> equipments = new List<EquipmentItemData>();
	private List<ConsumableItemData> consumables = new List<ConsumableItemData>();

	void Awake()
	{
		// A scene loaded again brings a second holder; the first one keeps the data.
		if (Instance && Instance != this) {
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);

		items = GetComponentsInChildren<ItemData>();
		foreach (ItemData data in items) {
			if (data is ConsumableItemData)
				consumables.Add((ConsumableItemData)data);
			else if (data is EquipmentItemData)
				equipments.Add((EquipmentItemData)data);
		}
		Sync(false);
	}

	/// <summary>Writes (save) or reads every consumable count and equipment level and equipped flag.</summary>
	public void Sync(bool save)
	{
		foreach (ConsumableItemData c in consumables)
			c.count = Pref(c.group + "Count", c.count, save);
		foreach (EquipmentItemData e in equipments) {
			e.level = Pref(e.group + "Level", e.level, save);
			e.equipped = Pref(e.group + "Equipped", e.equipped ? 1 : 0, save) == 1;
		}
	}

	private static int Pref(string key, int value, bool save)
	{
		if (save)
			PlayerPrefs.SetInt(key, value);
		return PlayerPrefs.GetInt(key, value);
	}

	public static List<ConsumableItemData> ConsumableList()
	{
		return Instance.consumables;
	}

	public static ConsumableItemData ConsumableByType(ItemData.ItemGroup group)
	{
		return Instance.consumables.Find(c => c.group == group);
	}

	/// <summary>The equipped equipment, null when none.</summary>
	public static EquipmentItemData EquippedEquipment()
	{
		return Instance.equipments.Find(e => e.equipped);
	}
}

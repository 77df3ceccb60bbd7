using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Store: puts one Item (copy of itemPrefab) per item of the inventory into the popup's scroll
/// list and shows the player's coins.
/// </summary>
public class InventoryEquipmentManager : MonoBehaviour
{
	public static InventoryEquipmentManager Instance;

	public Item itemPrefab;

	private List<Item> entries = new List<Item>();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		UIScrollList list = Popup.instance.scrollList;
		ItemData[] items = InventoryDispatcher.Instance.items;
		list.sceneItems = new GameObject[items.Length];
		for (int i = 0; i < items.Length; i++) {
			Item item = (Item)Instantiate(itemPrefab);
			item.transform.parent = list.transform;
			item.itemID = i;
			item.itemData = items[i];
			item.popup = Popup.instance;
			item.languageItemName.textKey = items[i].itemName;
			item.icon.renderer.material = items[i].icon;
			entries.Add(item);
			list.sceneItems[i] = item.gameObject;
		}
		list.enabled = true;
		UpdateList();
	}

	/// <summary>The entry with that itemID, null when none.</summary>
	public static Item GetSellingItem(int id)
	{
		return Instance.entries.Find(item => item.itemID == id);
	}

	/// <summary>Rewrites every entry (name, description, price) and the coins.</summary>
	public static void UpdateList()
	{
		foreach (Item item in Instance.entries) {
			ItemData data = item.itemData;
			item.Init(LanguageManager.GetText(data.itemName), LanguageManager.GetText(data.description), Format(data.price));
		}
		Popup.instance.credits.Text = Format(Profile.TotalCoins);
	}

	private static string Format(float amount)
	{
		return amount.ToString("#,0", CultureInfo.InvariantCulture);
	}
}

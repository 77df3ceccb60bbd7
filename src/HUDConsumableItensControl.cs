/*
 * Singleton that binds inventory entries to four HUD item buttons, keeps the fairy, bird and wudi
 * data, and lays out the buttons that have stock. Awake binds the data and labels. Show rebinds
 * from the inventory, reveals items with a positive count and spaces them around this object's x.
 * Using an item calls AvatarChangesManager for its group. After 1.5 seconds a coroutine hides that
 * group's buttons and re-centers the rest.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUDConsumableItensControl : MonoBehaviour {
	public static HUDConsumableItensControl instance;
	public static HUDConsumableItensControl Instance {
		get {  
			// Falls back to a scene search when Awake has not run yet or the stored object was
			// destroyed.
			if(!instance)
				instance = (HUDConsumableItensControl) FindObjectOfType(typeof(HUDConsumableItensControl));
			return instance;
        }
    }

	public ConsumableItemData GetFairyItem()
	{
		return fairyItem;
	}

	public ConsumableItemData GetBirdItem()
	{
		return birdItem;
	}
	public ConsumableItemData GetWudiItem()
	{
		return wudiItem;
	}

	public enum GroupName {NULL, STARTING_BOOST1, STARTING_BOOST2, STARTING_BOOST3, EXTRA_LIFE}	
	
	public HUDConsumableItem extraLife;
	public HUDConsumableItem startingBoost1, startingBoost2, startingBoost3;
	
	private Transform myTransform;
	
	public float extraLifeTime;
	/// <summary>
	/// Set as fractions of the screen height; Awake multiplies hidePosition and showPosition by
	/// Screen.height, so 0.1 on a 720-pixel screen becomes 72.
	/// </summary>
	public float hidePosition, showPosition, moveSpeed;
	public float buttonDistance = 0.2f;
	
	private List<ConsumableItemData> items;
	private List<HUDConsumableItem> visibleItems;
	/// <summary>
	/// Maps a group name to its buttons; each list holds one button, and FindGroupName matches it
	/// by reference.
	/// </summary>
	private Dictionary<GroupName, List<HUDConsumableItem>> groupedItems;
	
	public ConsumableItemData fairyItem;
	public ConsumableItemData birdItem;
	public ConsumableItemData wudiItem;
	
	private bool showing = false;
	
	private void Awake() {
		instance = this;
		myTransform = transform;
		
		showPosition *= Screen.height;
		hidePosition *= Screen.height;
		
		groupedItems = new Dictionary<GroupName, List<HUDConsumableItem>>();		
		groupedItems.Add(GroupName.EXTRA_LIFE, new List<HUDConsumableItem>());
		groupedItems.Add(GroupName.STARTING_BOOST1, new List<HUDConsumableItem>());
		groupedItems.Add(GroupName.STARTING_BOOST2, new List<HUDConsumableItem>());
		groupedItems.Add(GroupName.STARTING_BOOST3, new List<HUDConsumableItem>());
		
		groupedItems[GroupName.EXTRA_LIFE].Add(extraLife);
		groupedItems[GroupName.STARTING_BOOST1].Add(startingBoost1);
		groupedItems[GroupName.STARTING_BOOST2].Add(startingBoost2);
		groupedItems[GroupName.STARTING_BOOST3].Add(startingBoost3);
		
		
		items = InventoryDispatcher.ConsumableList();
		foreach(ConsumableItemData data in items) {
			switch(data.group) {
			case ItemData.ItemGroup.ExtraLife:
				extraLife.itemData = data;
				extraLife.ShowNum();
				break;
			case ItemData.ItemGroup.Boost1:
				startingBoost1.itemData = data;
				startingBoost1.ShowNum();
				break;
			case ItemData.ItemGroup.Boost2:
				startingBoost2.itemData = data;
				startingBoost2.ShowNum();
				break;
			case ItemData.ItemGroup.Boost3:
				startingBoost3.itemData = data;
				startingBoost3.ShowNum();
				break;
			case ItemData.ItemGroup.Fairy:
				fairyItem = data;
				// Finding fairy data calls EnableContinue(false); UseItem's default branch,
				// reached for a button in no group, calls EnableContinue(true).
				AvatarChangesManager.EnableContinue(false);
				break;
			case ItemData.ItemGroup.Bird:
				birdItem = data;
				break;
			case ItemData.ItemGroup.Wudi:
				wudiItem = data;
				break;
			}
		}
	}
	
	public void Show() {
		showing = true;
		
		items = InventoryDispatcher.ConsumableList();
		// A fresh list each call, so only items that have stock at this Show are laid out.
		visibleItems = new List<HUDConsumableItem>();

		foreach(ConsumableItemData data in items) {
			switch(data.group) {
			case ItemData.ItemGroup.ExtraLife:
				extraLife.itemData = data;
				TestBoughtItem(extraLife, data.count);
				break;
			case ItemData.ItemGroup.Boost1:
				startingBoost1.itemData = data;
				TestBoughtItem(startingBoost1, data.count);
				break;
			case ItemData.ItemGroup.Boost2:
				startingBoost2.itemData = data;
				TestBoughtItem(startingBoost2, data.count);
				break;
			case ItemData.ItemGroup.Boost3:
				startingBoost3.itemData = data;
				TestBoughtItem(startingBoost3, data.count);
				break;
			case ItemData.ItemGroup.Fairy:
				fairyItem = data;
				break;
			case ItemData.ItemGroup.Bird:
				birdItem = data;
				break;
			case ItemData.ItemGroup.Wudi:
				wudiItem = data;
				break;
			}
		}
		
		AlignItems();
	}
	
	public void Hide() {
		// Does nothing until Show has run, which is also what creates visibleItems.
		if(!showing)
			return;
		showing = false;
		
		foreach(HUDConsumableItem item in visibleItems) {
			item.Visible = false;
		}
	}
	
	public void UseItem(HUDConsumableItem item) {
		UseItem(item, null);
	}
	
	public void UseItem(HUDConsumableItem item, object[] parameters) {
		GroupName group = FindGroupName(item);

		switch(group) {
		case GroupName.EXTRA_LIFE :
			// For grouped items parameters[0] must hold a boxed int; the one-argument overload
			// passes null, which only the default branch accepts.
			AvatarChangesManager.EnableExtraLife((int)parameters[0]);
			break;

		case GroupName.STARTING_BOOST1:
			AvatarChangesManager.EnableStartingBoost((int)parameters[0]);
			break;
		case GroupName.STARTING_BOOST2: 
			AvatarChangesManager.EnableStartingBoost((int)parameters[0]);
			break;
		case GroupName.STARTING_BOOST3:
			AvatarChangesManager.EnableStartingBoost((int)parameters[0]);
			break;
			
		default :
			AvatarChangesManager.EnableContinue(true);
			break;
		}
		// A used group's buttons are marked unplayable now and hidden 1.5 seconds later.
		if(group != GroupName.NULL)
			WaitAndHideGroup(group, 1.5f,  true);
	}
	
	private void AlignItems() {
		int count = visibleItems.Count;
		float dist = Screen.width * buttonDistance;
		// Centers the row on this object's x: three items with 0.2 spacing on an 800-wide screen
		// give dist 160 and offsets -160, 0 and 160.
		float leftPos = -((count - 1) * dist / 2);
		
		float posX = leftPos;
		foreach(HUDConsumableItem item in visibleItems) {
			item.Alignment = posX + myTransform.position.x;
			posX += dist;
		}
	}
	
	private void WaitAndHideGroup(GroupName groupName, float time, bool disable) {
		List<HUDConsumableItem> list = groupedItems[groupName];
		if(list == null)
			return;
		
		if(disable) {
			foreach(HUDConsumableItem item in list)
				item.Playable = false;
		}
		
		//方法参数，HideGroup是IENumerator协同方法
		StartCoroutine("HideGroup", new object[] { list, time } );
	}
	
	/// <summary>
	/// The list and the delay arrive packed in one array, because a coroutine started by name takes
	/// a single argument.
	/// </summary>
	private IEnumerator HideGroup(object[] param) {
		yield return new WaitForSeconds((float)param[1]);

		List<HUDConsumableItem> items = (List<HUDConsumableItem>)param[0] ;
		foreach(HUDConsumableItem item in items) {
			visibleItems.Remove(item);
			item.Visible = false;
		}
		
		// Re-spaces the remaining visible items once the group has left.
		AlignItems();
	}

	private void TestBoughtItem(HUDConsumableItem item, int amount) {
		if(amount <= 0)
			return;
		
		item.BoughtItem(amount);
		// Keeps a button from being added twice if the inventory lists its group twice.
		if(!visibleItems.Contains(item))
			visibleItems.Add(item);
	}
	
	private GroupName FindGroupName(HUDConsumableItem item) {
		GroupName groupName = GroupName.NULL;
		
		bool found = false;
		// Returns NULL for a button in no group; the found flag stops the outer loop after the
		// first match.
		foreach(var pair in groupedItems) {
			if(found)
				break;
			foreach(HUDConsumableItem i in pair.Value) {
				if(i == item) {
					groupName = pair.Key;
					found = true;
					break;
				}
			}
		}
		
		return groupName;
	}
}

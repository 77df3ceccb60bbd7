/*
 * Base for a HUD button that holds a count of one consumable item and slides toward a target
 * position on each unpaused frame. Showing or hiding only sets the target height; the control
 * singleton supplies the screen heights and speed. Using an item with none left picks a shop slot
 * and opens the buy panel instead. Otherwise one unit is spent, the profile is saved and the
 * subclass applies the effect through ItemEffect.
 */
using UnityEngine;
using System;

// Abstrac classes cannot appear on the scene
public abstract class HUDConsumableItem : MonoBehaviour {	
	[HideInInspector] public ConsumableItemData itemData;
	protected bool playable = true;

	protected UIStateToggleBtn button;
	protected SpriteText text;
	
	protected Transform myTransform;
	protected BoxCollider boxCollider;
	protected Vector3 toPosition;
	
	public bool Playable { 
		get { return playable; }
		set {	}
	}
	
	public bool Visible { 
		// True once within 0.5 units of the target, whether that target is the shown or the hidden
		// height.
		get { return Vector3.Distance(myTransform.position, toPosition) < 0.5f; }
		set { toPosition.y = value ? HUDConsumableItensControl.Instance.showPosition : HUDConsumableItensControl.Instance.hidePosition; }
	}
	
	public float Alignment { 
		set { toPosition.x = value; }
	}
	
	public int Amount {
		// Parsed back from the label text, so it reflects the last value written there.
		get { return Convert.ToInt32(text.Text); }
		set { 
			// Setting writes the shared item data, saves the profile, then updates the label, so
			// the stored count and the label stay in step.
			itemData.count = value;
			Profile.Save();
			text.Text = value.ToString();
		}
	}
	
	private void Awake() {
		button = GetComponentInChildren<UIStateToggleBtn>();
		text = GetComponentInChildren<SpriteText>();
		myTransform = transform;
		// Starts out aiming at the hidden height; z is fixed at 10.
		Visible = false;		
		toPosition.z = 10;
	}
	
	protected virtual void Update() {
		if(GameManager.isPaused()) 
			return;
		Move();
	}
	
	public void ShowNum() {
		SpriteText t = GetComponentInChildren<SpriteText>();		
		System.Collections.Generic.List<ConsumableItemData> list = InventoryDispatcher.ConsumableList();
		// Copies the count from the inventory entry of the same group; if several entries match,
		// the last one wins.
		for(int i = 0; i < list.Count; ++i) {
			if(list[i].group == itemData.group ){
				
				itemData.count = list[i].count;
			}
		}
        t.Text = itemData.count.ToString();
	}
	
	protected void Move() {
		// Lerping by speed times frame time closes a fixed share of the remaining gap each frame,
		// so the motion slows as it nears the target.
		myTransform.position = Vector3.Lerp(myTransform.position, toPosition, HUDConsumableItensControl.Instance.moveSpeed * Time.deltaTime);
	}
	
	public void BoughtItem(int amount) {
		if(amount <= 0)
			return;
		
		Amount = amount;
		Visible = true;
	}
	
	public void ConsumeItem() {
		// Maps the group to a buy-panel slot; any other group leaves Buy.index unchanged before
		// the panel opens.
		if(Amount <= 0)
		{
			switch(itemData.group)
			{
			case ItemData.ItemGroup.Boost1:
				Buy.index = 3;
				break;
			case ItemData.ItemGroup.Boost2:
				Buy.index = 4;
				break;
			case ItemData.ItemGroup.Boost3:
				Buy.index = 5;
				break;
			case ItemData.ItemGroup.ExtraLife:
				Buy.index = 2;
				break;
			}
			Buy.instance.OpenConfirmPanel();
			return;
		}
		
		if(!AllowToUse())
			return;
		
		if (itemData.group == ItemData.ItemGroup.ExtraLife)
		{
			// An extra life is only taken while lives are below 3; at full lives nothing is used.
			if (LifeManager.Instance.lives < 3)
				--Amount;
			else
			{
				Debug.Log("life is full!!!!!");
				return;
			}
		}
		else
			--Amount;
		
		ItemEffect();
	}

	public virtual bool AllowToUse() {
		// Items can be used only while the character is running and no random equipment info is
		// showing.
		if(Character.Instance.mode != Character.Mode.Running || RandomEquipInfo.Instance.showing)
			return false;
		return true;
	}
	
	public abstract void ItemEffect();
}

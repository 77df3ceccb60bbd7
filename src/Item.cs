/*
 * Drives one store list entry. Awake finds the child display components by path and hooks tap
 * input, and the Init overloads fill the text; the four-argument Init and InitAll also show the
 * discount badge. A tap goes through OnClick to ClickMe. When the name's language key is
 * "FacebookFreeItem", ClickMe grants a free Fairy consumable; otherwise it opens the popup for
 * itemID. The clicked flag, held for one frame by WaitClick, drops a second ClickMe in that frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Item : Invetory
{
    public Popup popup;
	public int itemID
    {
        get;
        set;
    }
	public SpriteText itemPrice
    {
        get;
        set;
    }
	public SpriteText discountPercent
    {
        get;
        set;
    }
	public LanguageText languageItemName
	{
		get;
		set;
	}
	public SimpleSprite discount
	{
		get;
		set;
	}
	public string fullDescription 
	{
		get;
		set;
	}
	protected UIListItem item;
	private bool clicked = false;
    
    // Use this for initialization
    void Awake()
	{
		item = GetComponent<UIListItem>();
		item.AddInputDelegate(new EZInputDelegate(OnClick));
		// Children named Name, Description, Price, Discount, Discount/Percent and Box must exist
		// under this transform, or FindChild yields null and the chained GetComponent throws.
		itemName = transform.FindChild("Name").GetComponent<SpriteText>();
		languageItemName = transform.FindChild("Name").GetComponent<LanguageText>();
        itemDescription = transform.FindChild("Description").GetComponent<SpriteText>();
		itemPrice = transform.FindChild("Price").GetComponent<SpriteText>();
		discountPercent = transform.FindChild("Discount/Percent").GetComponent<SpriteText>();
		discount = transform.FindChild("Discount").GetComponent<SimpleSprite>();
		icon = transform.FindChild("Box").GetComponent<SimpleSprite>();
		fullDescription = string.Empty;
		// The badge starts hidden, and only DiscountOn makes it visible again.
		DiscountOff();
    }
	
	private void OnClick(ref POINTER_INFO ptr)
	{
        // Only taps count; presses, drags and other pointer events are ignored.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
		this.ClickMe();
	}
	
	public void ClickMe()
	{
		if (clicked)
		{
			return;
		}
		
		if (this.languageItemName.textKey == "FacebookFreeItem")
    	{	
    		Profile.ItemFromFacebook = true;
			// The free item bumps the Fairy count directly, then refreshes the equipment list and
			// the popup's colliders.
			InventoryDispatcher.ConsumableByType( ItemData.ItemGroup.Fairy ).count += 1;
			InventoryEquipmentManager.UpdateList();
			if (Popup.instance )
			{
				Popup.instance.FindColliders();
			}
   		}		
		else
		{			
			this.popup.ShowPopup(this.itemID);
		}
		StartCoroutine(WaitClick());
	}
	
	private IEnumerator WaitClick()
	{
		// The flag stays true until the coroutine resumes next frame, so any further ClickMe in
		// the same frame returns early.
		clicked = true;
		yield return null;
		clicked = false;
	}
	
	override public void Init(string name, string description, string price)
    {
		this.itemName.Text = name;
		this.itemDescription.Text = description;
		this.itemPrice.Text = price;
		// Resets the percent text but leaves badge visibility unchanged.
		this.discountPercent.Text = "0%";
    }
	
	public void InitAll(string name, string description, string price, string fullDescription, string discount)
    {
		this.itemName.Text = name;
		this.itemDescription.Text = description;
		this.itemPrice.Text = price;
		this.fullDescription = fullDescription;
		this.discountPercent.Text = discount;
		this.DiscountOn();
    }
	
	override public void Init( string name, string description )
	{
		this.itemName.Text = name;
		this.itemDescription.Text = description;
		this.itemPrice.Text = string.Empty;
		this.discountPercent.Text = "0%";
	}
	
	override public void Unequip()
	{}
	
	public void Init( string name, string description, string price, string discount )
	{
		this.itemName.Text = name;
		this.itemDescription.Text = description;
		this.itemPrice.Text = price;
		this.discountPercent.Text = discount;
		this.DiscountOn();
	}
	
	public void DiscountOn()
	{
		discount.gameObject.GetComponent<MeshRenderer>().enabled = true;
		discountPercent.gameObject.GetComponent<MeshRenderer>().enabled = true;
	}
	
	public void DiscountOff()
	{
		discount.gameObject.GetComponent<MeshRenderer>().enabled = false;
		discountPercent.gameObject.GetComponent<MeshRenderer>().enabled = false;
	}
}

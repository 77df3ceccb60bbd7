/*
 * Purchase popup for store items. Awake caches named children and hides the popup. ShowPopup fills
 * it from the selling item, blocks the colliders and scrolling behind it, and chooses the buy
 * button or the no-coins notice. HidePopup undoes the blocking, so Block and Unblock must stay
 * paired.
 */
using UnityEngine;
using System.Collections.Generic;

public class Popup : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the last popup to wake is the one referenced.
    /// </summary>
    public static Popup instance;

	public UIScrollList scrollList;
	public UIBtnLoadScene back;
    public UIBtnLoadScene getCoins;
    public SpriteText youHave;
	
	public SpriteText itemName {get;set;}
	public SpriteText itemPrice {get;set;}
	public SimpleSprite itemIcon {get;set;}
	public LanguageText fullDescription {get;set;}

    public SpriteText credits;
    public SpriteText noCoins;
	
	public GameObject status;

	public BuyItemManager buyManager;
	
	protected Item item;
	private UIButton buy;

    public List<BoxCollider> collidersToBlock;

    private Vector3 getCoinsPosition;
	void Awake(){

		instance = this;
        // Stored so the get-coins button can be returned here on each hide or affordable show.
        getCoinsPosition = getCoins.transform.position;
		itemName = transform.FindChild("Name").GetComponent<SpriteText>();
		itemPrice = transform.FindChild("Price").GetComponent<SpriteText>();
		itemIcon = transform.FindChild("Item").GetComponent<SimpleSprite>();
		fullDescription = transform.FindChild("FullText").GetComponent<LanguageText>();
		buy = transform.FindChild("BuyButton").GetComponent<UIButton>();
		
		// Runs Unblock before any Block, so status starts 5 units further along z and each Block
		// later moves it back.
		HidePopup();
	}

    /// <summary>
    /// Rebuilds the list from the BoxColliders on list items and state-toggle buttons under the
    /// scroll list; objects without one are skipped.
    /// </summary>
    public void FindColliders() {
        UIListItem[] items = scrollList.gameObject.GetComponentsInChildren<UIListItem>();
        UIStateToggleBtn[] stateToggle = scrollList.gameObject.GetComponentsInChildren<UIStateToggleBtn>();
        collidersToBlock = new List<BoxCollider>();
        for (int i = 0; i < items.Length; i++) {
            BoxCollider col = items[i].gameObject.GetComponent<BoxCollider>();
            if (col) {
                collidersToBlock.Add(col);
            }
        }
        for (int i = 0; i < stateToggle.Length; i++) {
            BoxCollider col = stateToggle[i].gameObject.GetComponent<BoxCollider>();
            if (col) {
                collidersToBlock.Add(col);
            }
        }
    }
	
	public void ShowPopup(int instanceID){
		Block();
		gameObject.SetActiveRecursively(true);
			
		item = InventoryEquipmentManager.GetSellingItem(instanceID);
		// With no matching item, the popup stays shown and blocked with its previous contents.
		if(item == null){
			return;
		}

        // Font setup runs before the text is assigned, so the new text is laid out with the region
        // font.
        itemName.GetComponent<LanguageFontAdjust>().Init();
        itemPrice.GetComponent<LanguageFontAdjust>().Init();
        //Name
		itemName.Text = item.itemName.Text;

        //Price
        itemPrice.Text = item.itemPrice.Text;

        //Description
        fullDescription.UpdateTextKey(item.itemData.description);
        fullDescription.Init();

		//Icon
		itemIcon.transform.renderer.material = item.icon.transform.renderer.material;

        // Both amounts must be plain integers; AllowThousands with the invariant culture reads
        // "1,500" as 1500, and other text throws.
        int playerCoins = int.Parse(credits.PlainText,System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands,System.Globalization.CultureInfo.InvariantCulture);
        int itemCoins = int.Parse(itemPrice.PlainText, System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture);
        // Equal amounts count as affordable.
        if (playerCoins < itemCoins) {
            buy.gameObject.SetActiveRecursively(false);
            noCoins.gameObject.active = true;

            FlurryBuyWithoutMoney();
        }
        else {
            buy.gameObject.SetActiveRecursively(true);
            getCoins.transform.position = getCoinsPosition;
            noCoins.gameObject.active = false;
        }

		buyManager.itemName = item.itemName.Text;
        // Uses the parsed price, not the label text.
        buyManager.price = itemCoins;
		buyManager.itemData = item.itemData;
	}

    private void FlurryBuyWithoutMoney() {

        Dictionary<string, string> flurryParams = new Dictionary<string, string>();

        EquipmentItemData equipment = item.itemData as EquipmentItemData;

        if (equipment) {
            flurryParams.Add("Item", equipment.littleDescription);
        }
        else {
            flurryParams.Add("Item", item.itemData.name);
        }
    }
	
	public void ShowPopup(){
		Block();
		gameObject.SetActiveRecursively(true);
	}

	public void HidePopup(){
        Unblock();
        getCoins.transform.position = getCoinsPosition;
        gameObject.SetActiveRecursively(false);
	}

    private void Block() {
        Collider getCoinsCollider = getCoins.collider;
        if (getCoinsCollider) {
            getCoinsCollider.enabled = false;
        }
        youHave.SetColor(new Color(0.50f, 0.9529f, 0.1176f, 1));
        scrollList.touchScroll = false;
		status.transform.Translate(0,0,-5);
		if(back.GetComponent<BoxCollider>() != null){
			back.GetComponent<BoxCollider>().enabled = false;
		}

		// Each scene item must have its own BoxCollider; the second BoxCollider found in its
		// hierarchy, if any, is also disabled.
		for(int i = 0;i < scrollList.sceneItems.Length;i++){
				GameObject sceneItem = scrollList.sceneItems[i];
				sceneItem.GetComponent<BoxCollider>().enabled = false;

				BoxCollider[] boxes = sceneItem.GetComponentsInChildren<BoxCollider>();
				if(boxes.Length > 1){
					boxes[1].enabled = false;
				}
            
		}

        // Colliders are gathered once; while the list is non-empty, items added later are not
        // picked up.
        if (collidersToBlock == null || collidersToBlock.Count == 0) {
            FindColliders();
        }

        foreach (BoxCollider col in collidersToBlock) {
            // Skips colliders destroyed since they were gathered.
            if (col) {
                col.enabled = false;
            }
        }
    }
	
	private void Unblock(){
        Collider getCoinsCollider = getCoins.collider;
        if (getCoinsCollider) {
            getCoinsCollider.enabled = true;
        }
        youHave.SetColor(new Color(0.2863f, 0.1451f, 0.0745f, 1));
        scrollList.touchScroll = true;
		status.transform.Translate(0,0,5);
		if(back.GetComponent<BoxCollider>() != null){
			back.GetComponent<BoxCollider>().enabled = true;
		}
		
		for(int i = 0;i < scrollList.sceneItems.Length;i++){
				GameObject sceneItem = scrollList.sceneItems[i];
				sceneItem.GetComponent<BoxCollider>().enabled = true;
				
				BoxCollider[] boxes = sceneItem.GetComponentsInChildren<BoxCollider>();
				if(boxes.Length > 1){
					boxes[1].enabled = true;
				}	
		}

        if (collidersToBlock == null || collidersToBlock.Count == 0) {
            FindColliders();
        }

        foreach (BoxCollider col in collidersToBlock) {
            if (col) {
                col.enabled = true;
            }
        }
	}
}

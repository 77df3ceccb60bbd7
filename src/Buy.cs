/*
 * Runs the shop and gift panels and the two in-run power-up buttons. Opening a panel either
 * disables the menu buttons' colliders or pauses through PauseControl, and closing it undoes the
 * same step. Purchases go to the current Android activity as a product code. GetItem takes those
 * same codes and adds the items to the consumable list, then saves the profile and refreshes the
 * HUD counts. The static index is shared state: Bird and Wudi set it before opening the confirm
 * panel, and both UpdateConfirmInfo and BuyItem read it to choose the item.
 */
using UnityEngine;
using System.Collections.Generic;

public class Buy : MonoBehaviour {
	public GameObject gift;
	public GameObject btn1;
	public GameObject btn2;
	public GameObject btn3;
	public UILabel item5Num;
	public UILabel item6Num;
	public BoxCollider btn4;
	public BoxCollider btn5;
	public BoxCollider btn6;
	public TweenColor bird;
	public TweenColor wudi;
	public GameObject confirm;
	public UISprite icon;
	public UILabel num;
	public UILabel info;
	public UILabel name;
	public UILabel price;
	/// <summary>
	/// Only 0 to 5 match a case in UpdateConfirmInfo and BuyItem, so set it before either one runs.
	/// </summary>
	public static int index = 0;//1 bird;0 wudi;2 life;3 boost1...
	public UILabel confirmInfo;

	/// <summary>
	/// Assigned in Start, so it stays null until this component has started.
	/// </summary>
	public static Buy instance = null;

	void Start () {
		instance = this;
	}
	
	void Update () {
	}

	/// <summary>
	/// Turns off the colliders of the three menu buttons so they ignore clicks while the gift panel
	/// is open.
	/// </summary>
	public void OpenGiftPanelOutGame () {
		NGUITools.SetActive (gift, true);
		btn1.GetComponent<BoxCollider> ().enabled = false;
		btn2.GetComponent<BoxCollider> ().enabled = false;
		btn3.GetComponent<BoxCollider> ().enabled = false;
	}

	/// <summary>
	/// Pauses the game instead of blocking buttons; CloseGiftInGame undoes this.
	/// </summary>
	public void OpenGiftPanelInGame () {
		NGUITools.SetActive (gift, true);
		PauseControl.PauseByOpenGift ();
	}

	public void CloseGiftOutGame () {
		NGUITools.SetActive (gift, false);
		btn1.GetComponent<BoxCollider> ().enabled = true;
		btn2.GetComponent<BoxCollider> ().enabled = true;
		btn3.GetComponent<BoxCollider> ().enabled = true;
	}
	public void CloseGiftInGame () {
		NGUITools.SetActive (gift, false);
		PauseControl.UnpauseByOpenGift ();
	}
	/// <summary>
	/// Hides this component's own GameObject, not the gift panel.
	/// </summary>
	public void CloseGift(){
		NGUITools.SetActive (this.gameObject, false);
	}

	/// <summary>
	/// Pauses before filling the labels, so the confirm panel shows whichever item index currently
	/// selects.
	/// </summary>
	public void OpenConfirmPanel () {
		NGUITools.SetActive (confirm, true);
		PauseControl.PauseByOpenGift ();
		UpdateConfirmInfo ();
	}
	public void CloseConfirmPanel () {
		NGUITools.SetActive (confirm, false);
		PauseControl.UnpauseByOpenGift ();
	}

	/// <summary>
	/// Each case sets the icon, the quantity, the description, the title and the price. The icon is
	/// scaled to 60x60 even when no case matches.
	/// </summary>
	public void UpdateConfirmInfo () {
		switch(index){
		//wudi
		case 0:
			icon.spriteName = "fuhuo";
			num.text = "x 1";
			info.text = "使用后可以无视一切，横冲直撞";
			name.text = "强能水晶";
			price.text = "价格4元";
			break;
			//bird
		case 1:
			icon.spriteName = "bianniao";
			num.text = "x 1";
			info.text = "使用后可以幻化成鸟，翱翔云端";
			name.text = "变身羽毛";
			price.text = "价格2元";
			break;
			//life
		case 2:
			icon.spriteName = "ConsumableLife";
			num.text = "x 1";
			info.text = "使用后可以获得一颗生命之心，但不能超过最大生命";
			name.text = "生命";
			price.text = "价格2元";
			break;
			//boost1
		case 3:
			icon.spriteName = "ConsumableBoost1";
			num.text = "x 5";
			info.text = "使用后立即前进300m，可以随时激活";
			name.text = "前进300m";
			price.text = "价格2元";
			break;
			//boost2
		case 4:
			icon.spriteName = "ConsumableBoost2";
			num.text = "x 5";
			info.text = "使用后立即前进450m，可以随时激活";
			name.text = "前进450m";
			price.text = "价格3元";
			break;
			//boost3
		case 5:
			icon.spriteName = "ConsumableBoost3";
			num.text = "x 5";
			info.text = "使用后立即前进600m，可以随时激活";
			name.text = "前进600m";
			price.text = "价格5元";
			break;
		}
		icon.transform.localScale = new Vector3 (60f,60f,0);
	}

	//礼包
	public void BuyGift () {
		// Calls Pay1 on the Unity player's current activity with the gift code; this works only in
		// an Android player.
		using(AndroidJavaClass jc= new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay1", new object[]{"TOOL8"});
			}
		}
	}
	
	/// <summary>
	/// Maps index to the code that GetItem turns back into items: index 0 gives TOOL6, which adds
	/// one Wudi, and index 3 gives TOOL1, which adds five Boost1.
	/// </summary>
	public void BuyItem () {
		string s = string.Empty;
		switch(index){
			//wudi
		case 0:
			s = "TOOL6";
			break;
			//bird
		case 1:
			s = "TOOL7";
			break;
			//life
		case 2:
			s = "TOOL4";
			break;
			//boost1
		case 3:
			s = "TOOL1";
			break;
			//boost2
		case 4:
			s = "TOOL2";
			break;
			//boost3
		case 5:
			s = "TOOL3";
			break;
		}
		using(AndroidJavaClass jc= new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay1", new object[]{s});
			}
		}
	}

	//复活
	public void BuyFuhuo(){
		// The revive purchase calls Pay, not Pay1.
		using(AndroidJavaClass jc= new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay", new object[]{"TOOL5"});
			}
		}
	}

	/// <summary>
	/// Each code adds to every list entry of its group: TOOL1 to TOOL3 add five boosts, TOOL4,
	/// TOOL6 and TOOL7 add one, and TOOL5 revives through ContinuePopupControl. Most cases then end
	/// the pause taken by OpenConfirmPanel or OpenGiftPanelInGame.
	/// </summary>
	public void GetItem(string name){
		List<ConsumableItemData> CIL = InventoryDispatcher.ConsumableList ();
		switch(name){
		case "TOOL1":
			for(int i = 0; i < CIL.Count; i ++){
				if(CIL[i].group == ItemData.ItemGroup.Boost1){
					CIL[i].count += 5;
				}
			}
			PauseControl.UnpauseByOpenGift ();
			break;
		case "TOOL2":
			for(int i = 0; i < CIL.Count; i ++){
				if(CIL[i].group == ItemData.ItemGroup.Boost2){
					CIL[i].count += 5;
				}
			}
			PauseControl.UnpauseByOpenGift ();
			break;
		case "TOOL3":
			for(int i = 0; i < CIL.Count; i ++){
				if(CIL[i].group == ItemData.ItemGroup.Boost3){
					CIL[i].count += 5;
				}
			}
			PauseControl.UnpauseByOpenGift ();
			break;
		case "TOOL4":
			for(int i = 0; i < CIL.Count; i ++){
				if(CIL[i].group == ItemData.ItemGroup.ExtraLife){
					CIL[i].count ++;
				}
			}
			PauseControl.UnpauseByOpenGift ();
			break;
		case "TOOL5":
			ContinuePopupControl.Instance.Fuhuo ();
			PauseControl.UnpauseByOpenGift ();
			break;
		case "TOOL6":
			for(int i = 0; i < CIL.Count; i ++){
				if(CIL[i].group == ItemData.ItemGroup.Wudi){
					CIL[i].count ++;
				}
			}
			PauseControl.UnpauseByOpenGift ();
			break;
		case "TOOL7":
			for(int i = 0; i < CIL.Count; i ++){
				if(CIL[i].group == ItemData.ItemGroup.Bird){
					CIL[i].count ++;
				}
			}
			PauseControl.UnpauseByOpenGift ();
			break;
		// The bundle adds two to each of five groups and 20000 coins.
		case "TOOL8":
			for(int i = 0; i < CIL.Count; i ++){
				if(CIL[i].group == ItemData.ItemGroup.Bird // 变身鸟
				   || CIL[i].group == ItemData.ItemGroup.Boost3 // 飞行摩托
				   || CIL[i].group == ItemData.ItemGroup.ExtraLife // 生命
				   || CIL[i].group == ItemData.ItemGroup.Fairy // 女神
				   || CIL[i].group == ItemData.ItemGroup.Wudi // 无敌
				   ){
					CIL[i].count += 2;
				}
			}
			Profile.TotalCoins += 20000;
			break;
		}
		// Runs for every name, including one that matches no case, so the profile is saved and all
		// HUD counts are refreshed.
		Profile.Save ();
		item5Num.text = HUDConsumableItensControl.Instance.GetWudiItem().count.ToString();
		item6Num.text = HUDConsumableItensControl.Instance.GetBirdItem().count.ToString();
		HUDConsumableItensControl.Instance.extraLife.ShowNum ();
		HUDConsumableItensControl.Instance.startingBoost1.ShowNum ();
		HUDConsumableItensControl.Instance.startingBoost2.ShowNum ();
		HUDConsumableItensControl.Instance.startingBoost3.ShowNum ();
	}

	/// <summary>
	/// Block and UnBlock switch the colliders of buttons 4 to 6 together.
	/// </summary>
	public void Block(){
		btn4.enabled = false;
		btn5.enabled = false;
		btn6.enabled = false;
	}
	public void UnBlock(){
		btn4.enabled = true;
		btn5.enabled = true;
		btn6.enabled = true;
	}

	/// <summary>
	/// Uses one stored bird item if the rules allow it. With none left, it selects index 1 and
	/// opens the confirm panel to buy one.
	/// </summary>
	public void Bird(){
		if(!AllowToUse()){
			return;
		}
		if(HUDConsumableItensControl.Instance.GetBirdItem().count > 0){
			HUDConsumableItensControl.Instance.GetBirdItem().count --;
			// Saves right after the decrement, so the used item stays spent in the profile.
			Profile.Save ();
			GameManager.BlessedStonePicked();
			item6Num.text = HUDConsumableItensControl.Instance.GetBirdItem().count.ToString();
			// Starts the bird TweenColor once the last item is used.
			if(HUDConsumableItensControl.Instance.GetBirdItem().count <= 0){
				bird.enabled = true;
			}
		}
		else{
			index = 1; //bird
			OpenConfirmPanel ();
		}
	}

	/// <summary>
	/// Mirrors Bird for the Wudi item: it plays the power-up sound and enables the avatar effect,
	/// and with none left it selects index 0.
	/// </summary>
	public void Wudi(){
		if(!AllowToUse()){
			return;
		}
		if(HUDConsumableItensControl.Instance.GetWudiItem().count > 0){
			HUDConsumableItensControl.Instance.GetWudiItem().count --;
			Profile.Save ();
			AudioControl.Play(AudioControl.Sound.PowerUp);
			AvatarChangesManager.EnableNaturesEssence ();
			item5Num.text = HUDConsumableItensControl.Instance.GetWudiItem().count.ToString();
			if(HUDConsumableItensControl.Instance.GetWudiItem().count <= 0){
				wudi.enabled = true;
			}
		}
		else{
			index = 0; //wudi
			OpenConfirmPanel ();
		}
	}

	/// <summary>
	/// Allows use only while the character is Running and RandomEquipInfo is not showing.
	/// </summary>
	public virtual bool AllowToUse(){
		if(Character.Instance.mode != Character.Mode.Running || RandomEquipInfo.Instance.showing){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Clears all three pause states: the HUD block, the GameManager pause and PauseControl.paused.
	/// </summary>
	public void Unpause(){
		HUD.Instance.Unblock ();
		GameManager.Pause(false);
		PauseControl.paused = false;
	}

	/// <summary>
	/// Adds the same two items to the five groups as TOOL8, but gives no coins and does not call
	/// Profile.Save.
	/// </summary>
	public void Test(){
		List<ConsumableItemData> CIL = InventoryDispatcher.ConsumableList ();
		for(int i = 0; i < CIL.Count; i ++){
			if(CIL[i].group == ItemData.ItemGroup.Bird // 变身鸟
			   || CIL[i].group == ItemData.ItemGroup.Boost3 // 飞行摩托
			   || CIL[i].group == ItemData.ItemGroup.ExtraLife // 生命
			   || CIL[i].group == ItemData.ItemGroup.Fairy // 女神
			   || CIL[i].group == ItemData.ItemGroup.Wudi // 无敌
			   ){
				CIL[i].count += 2;
			}
		}
		item5Num.text = HUDConsumableItensControl.Instance.GetWudiItem().count.ToString();
		item6Num.text = HUDConsumableItensControl.Instance.GetBirdItem().count.ToString();
		HUDConsumableItensControl.Instance.extraLife.ShowNum ();
		HUDConsumableItensControl.Instance.startingBoost1.ShowNum ();
		HUDConsumableItensControl.Instance.startingBoost2.ShowNum ();
		HUDConsumableItensControl.Instance.startingBoost3.ShowNum ();
	}

	/// <summary>
	/// Calls MoreGames on the current activity with no arguments.
	/// </summary>
	public void MoreGames(){
		using(AndroidJavaClass jc= new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("MoreGames");
			}
		}
	}
}

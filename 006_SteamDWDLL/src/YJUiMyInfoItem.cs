/*
 * One counter slot. SetData picks the item type, sets the matching icon and the add button's
 * visibility, shows or hides the slot and refreshes the value. UpdateUi reads the current amount
 * for that type from role data or the bag. The add button leads to a shop page or to the power
 * purchase tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

//玩家信息界面单项
public class YJUiMyInfoItem : MonoBehaviour
{
	public Button addBtn;	//加号按钮
	public Text valText;	//值文本
	public Image icon;	//图标
	/// <summary>
	/// Stays NULL until SetData; while it is NULL, UpdateUi leaves the text alone and AddBtnClick
	/// only plays the button sound.
	/// </summary>
	YJUiMyInfo.MyInfoItemType itemType = YJUiMyInfo.MyInfoItemType.NULL;	//物品类型


	//*******************************
	//public function

	public void Init()
	{
		addBtn.onClick.AddListener (AddBtnClick);

		valText.text = "0";
		itemType = YJUiMyInfo.MyInfoItemType.NULL;
	}

	//加号按钮响应
	void AddBtnClick()
	{
		MyGirl.sound.PlayBtnSound();

		// Diamond, money, equip and piece close all pages before opening their target page; power
		// opens the purchase tip over the current page instead.
		if (itemType == YJUiMyInfo.MyInfoItemType.DIAMOND) {
			MyGirl.sceneMgr.yj.ui.CloseAll ();
			MyGirl.sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.SHOP_RMB);
		} else if (itemType == YJUiMyInfo.MyInfoItemType.MONEY) {
			MyGirl.sceneMgr.yj.ui.CloseAll ();
			MyGirl.sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.SHOP_MONEY);
		} else if (itemType == YJUiMyInfo.MyInfoItemType.POWER) {
			MyGirl.sceneMgr.yj.ui.tip.buyPower.Open ();
		} else if (itemType == YJUiMyInfo.MyInfoItemType.EQUIP) {
			MyGirl.sceneMgr.yj.ui.CloseAll ();
			MyGirl.sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.SHOP_EQUIP);
		} else if (itemType == YJUiMyInfo.MyInfoItemType.PIECE) {
			MyGirl.sceneMgr.yj.ui.CloseAll ();
			MyGirl.sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.LUCKDRAW);
		}
	}

	public void Run(float _time)
	{
	}

	public void Clear()
	{
	}
		
	public void UpdateUi()
	{
		if (itemType == YJUiMyInfo.MyInfoItemType.DIAMOND) {
			valText.text = MyGirl.sceneMgr.yj.data.role.diamond.ToString ();
		} else if (itemType == YJUiMyInfo.MyInfoItemType.MONEY) {
			valText.text = MyGirl.sceneMgr.yj.data.role.money.ToString ();
		} else if (itemType == YJUiMyInfo.MyInfoItemType.POWER) {
			valText.text = MyGirl.sceneMgr.yj.data.role.power.ToString ();
		} else if (itemType == YJUiMyInfo.MyInfoItemType.EQUIP) {
			// EQUIP counts the bag item whose ID is flowerItemID in base config, and PIECE counts
			// the item with pieceID.
			valText.text = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().flowerItemID).ToString();
		} else if (itemType == YJUiMyInfo.MyInfoItemType.PIECE) {
			valText.text = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().pieceID).ToString();
		}
	}

	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}

	public void SetData(YJUiMyInfo.MyInfoItemType _type)
	{
		// NULL hides the slot; every other type sets its icon and calls SetNativeSize, so the
		// image takes the sprite's own size.
		if (_type == YJUiMyInfo.MyInfoItemType.NULL) {
			itemType = _type;
			Hide ();
		} else if (_type == YJUiMyInfo.MyInfoItemType.DIAMOND) {
			itemType = _type;
			icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("钻石");
			icon.SetNativeSize ();
			addBtn.gameObject.SetActive (true);
			Show ();
		} else if (_type == YJUiMyInfo.MyInfoItemType.MONEY) {
			itemType = _type;
			icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("金币");
			icon.SetNativeSize ();
			addBtn.gameObject.SetActive (true);
			Show ();
		} else if (_type == YJUiMyInfo.MyInfoItemType.POWER) {
			itemType = _type;
			icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("体力");
			icon.SetNativeSize ();
			addBtn.gameObject.SetActive (true);
			Show ();
		} else if (_type == YJUiMyInfo.MyInfoItemType.EQUIP) {
			itemType = _type;
			icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("花花");
			icon.SetNativeSize ();
			// EQUIP is the only type whose add button is hidden.
			addBtn.gameObject.SetActive (false);
			Show ();
		} else if (_type == YJUiMyInfo.MyInfoItemType.PIECE) {
			itemType = _type;
			icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("万能");
			icon.SetNativeSize ();
			addBtn.gameObject.SetActive (true);
			Show ();
		}

		// Runs for every type, so the text shows the new value right away; a value outside these
		// cases keeps the previous type.
		UpdateUi ();
	}
}

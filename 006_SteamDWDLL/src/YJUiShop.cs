/*
 * Shop screen that owns the tab bar, the buy page, the equipment list and the equipment purchase
 * panel. Init wires up the back button, sets the info bar to money and diamond, and initializes
 * each child before hiding the screen. Each open method clears the children and then selects a
 * tab, and selecting a tab is what opens the matching sub-page.
 */
using UnityEngine;
using UnityEngine.UI;

//商店界面
public class YJUiShop : MonoBehaviour
{
	public Button backBtn;//返回按钮
	public YJUiMyInfo myInfo;//个人信息

	public YJUiShopBtnBar btnBar;
	public YJUiShopBuyPage buyPage;
	public YJUiShopEquipList equipList;
	public YJUiEquipBuy equipBuy;

	//**************************
	//public function

	public void Init()
	{
		backBtn.onClick.AddListener (BackBtnClick);

		//个人信息
		myInfo.Init ();
		// The third slot is NULL, which hides it.
		myInfo.SetData (YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);

		//按钮栏
		btnBar.Init ();
		//购买页面
		buyPage.Init ();
		//物品列表
		equipList.Init ();
		//物品购买
		equipBuy.Init ();

		Close ();
	}

	//退出按钮响应
	void BackBtnClick()
	{
		MyGirl.sound.PlayBtnSound ();
		// The index page is opened before the shop is closed.
		MyGirl.sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.INDEX);
		MyGirl.sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.SHOP);
	}

	public void Run(float _time)
	{
	}

	public void Clear()
	{
		btnBar.Clear ();
		buyPage.Clear ();
		equipList.Clear ();
		equipBuy.Clear ();
		// Clear also closes the purchase panel, so every open starts with it hidden.
		equipBuy.Close ();
	}

	//更新UI
	public void UpdateUi()
	{
		//个人信息
		UpdateRoleInfo ();

		btnBar.UpdateUi ();
		buyPage.UpdateUi ();
		equipList.UpdateUi ();
	}

	//个人信息
	public void UpdateRoleInfo()
	{
		myInfo.UpdateUi ();
	}

	//打开
	public void Open()
	{
		// Opening with no tab given defaults to the RMB tab.
		OpenRMB ();
	}

	//打开RMB购买
	public void OpenRMB()
	{
		Clear ();
		// BtnSelect makes the matching button's Select open its sub-page, so it must come after
		// Clear.
		btnBar.BtnSelect (YJUiShopBtnBar.BtnType.RMB);
		gameObject.SetActive (true);
	}

	//打开金币购买
	public void OpenMoney()
	{
		Clear ();
		btnBar.BtnSelect (YJUiShopBtnBar.BtnType.MONEY);
		gameObject.SetActive (true);
	}

	//打开道具列表
	public void OpenEquip()
	{
		Clear ();
		btnBar.BtnSelect (YJUiShopBtnBar.BtnType.EQUIP);
		gameObject.SetActive (true);
	}

	//关闭
	public void Close()
	{
		Clear ();
		gameObject.SetActive (false);
	}
}

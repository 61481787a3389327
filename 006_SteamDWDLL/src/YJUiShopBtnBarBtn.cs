/*
 * One shop tab button. A click goes through the shop's button bar so that only one tab ends up
 * selected. Select swaps the images and switches between the buy page and the equipment list.
 */
using UnityEngine;
using UnityEngine.UI;

//商店按钮
public class YJUiShopBtnBarBtn : MonoBehaviour
{
	public Button btn;
	public Image unselectImg;//未选中的图片
	public Image selectImg;//选中的图片

	YJUiShopBtnBar.BtnType btnType = YJUiShopBtnBar.BtnType.NULL;


	//*******************************
	//public function

	public void Init()
	{
		btn.onClick.AddListener (BtnClick);

		unselectImg.gameObject.SetActive (true);
		selectImg.gameObject.SetActive (false);

		btnType = YJUiShopBtnBar.BtnType.NULL;
	}

	//响应按钮点击
	void BtnClick()
	{
		// Going through the bar, not Select directly, is what unselects the other tabs.
		MyGirl.sceneMgr.yj.ui.shop.btnBar.BtnSelect (btnType);
	}

	//设置data
	public void SetData(YJUiShopBtnBar.BtnType _btnType)
	{
		btnType = _btnType;
	}

	//选中
	public void Select()
	{
		unselectImg.gameObject.SetActive (false);
		selectImg.gameObject.SetActive (true);

		// RMB and MONEY close the equipment list and open the buy page in the matching mode, EQUIP
		// does the reverse, and NULL only swaps the images.
		if (btnType == YJUiShopBtnBar.BtnType.RMB) {
			MyGirl.sceneMgr.yj.ui.shop.equipList.Close ();
			MyGirl.sceneMgr.yj.ui.shop.buyPage.OpenRMB ();
		} else if (btnType == YJUiShopBtnBar.BtnType.MONEY) {
			MyGirl.sceneMgr.yj.ui.shop.equipList.Close ();
			MyGirl.sceneMgr.yj.ui.shop.buyPage.OpenMoney ();
		} else if (btnType == YJUiShopBtnBar.BtnType.EQUIP) {
			MyGirl.sceneMgr.yj.ui.shop.buyPage.Close ();
			MyGirl.sceneMgr.yj.ui.shop.equipList.Open ();
		}
	}
		
	//取消选中
	public void Unselect()
	{
		// Only the images change here; pages are switched by the newly selected button.
		unselectImg.gameObject.SetActive (true);
		selectImg.gameObject.SetActive (false);
	}

	public YJUiShopBtnBar.BtnType GetBtnType()
	{
		return btnType;
	}
}

/*
 * Purchase list filled from shop config. OpenRMB or OpenMoney sets the page type, and UpdateUi
 * fetches that shop list and binds it to the fixed item slots.
 */
using UnityEngine;
using System.Collections.Generic;

//购买界面
public class YJUiShopBuyPage : MonoBehaviour
{
	enum PageType
	{
		NULL = 0,
		RMB,	//rmb
		MONEY,	//金币
	}

	public List<YJUiShopBuyPageItem> itemList;

	PageType pageType = PageType.NULL;


	//*****************************
	//public function

	public void Init()
	{
		if (itemList != null) {
			for (int i = 0; i < itemList.Count; i++) {
				itemList [i].Init ();
			}
		}

		// Init leaves the page hidden with type NULL.
		Close ();
	}

	public void Run(float _time)
	{
	}

	public void Clear()
	{
		pageType = PageType.NULL;
	}

	public void UpdateUi()
	{
		List<ConfigDefYJ.YJShop> _shopList = null;
		if (pageType == PageType.RMB) {
			// RMB reads shop list 1 and MONEY reads list 3; with NULL the list stays null and no
			// slot changes.
			_shopList = MyGirl.configMgr.yj.GetShopList (1);
		} else if (pageType == PageType.MONEY) {
			_shopList = MyGirl.configMgr.yj.GetShopList (3);
		}

		if (itemList != null && _shopList != null && _shopList.Count > 0) {
			for (int i = 0; i < itemList.Count; i++) {
				// With 5 slots and 3 entries, the first three are filled and opened and the last
				// two are closed; a missing or empty list leaves every slot as it was.
				if (i < _shopList.Count) {
					itemList [i].SetData (_shopList [i]);
					itemList [i].UpdateUi ();
					itemList [i].Open ();
				} else {
					itemList [i].Close ();
				}
			}
		}
	}

	public void OpenRMB()
	{
		Clear ();
		pageType = PageType.RMB;
		// The slots are filled before the page becomes visible.
		UpdateUi ();
		gameObject.SetActive (true);
	}

	public void OpenMoney()
	{
		Clear ();
		pageType = PageType.MONEY;
		UpdateUi ();
		gameObject.SetActive (true);
	}

	public void Close()
	{
		Clear ();
		gameObject.SetActive (false);
	}
}

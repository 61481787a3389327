/*
 * Shows a gift-bag button and its purchase window. The button is visible only while role.giftBagID
 * is 0. Opening the window turns off the love-button and power-button effects on other panels, and
 * closing the window runs their checks again. Buying closes the window and then starts either a
 * platform charge or an in-game shop purchase, depending on the shop entry's subtype.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiIndexGiftBag : MonoBehaviour {
	public Button gifeBagBtn;//礼品按钮
	public GameObject gifeBagPage;//礼品窗口
	public Button gifeBagPageBuyBtn;//礼品界面的购买按钮
	public Button gifeBagPageCloseBtn;//礼品界面的关闭按钮
	public RawImage gifeBagPageIcon;//礼品界面的图标
	public Text priceText;//礼品价格

	public void Init () {
		gifeBagBtn.onClick.AddListener (GifeBagBtnClick);
		gifeBagPageBuyBtn.onClick.AddListener (GifeBagPageBuyBtnClick);
		gifeBagPageCloseBtn.onClick.AddListener (GifeBagPageCloseBtnClick);
		priceText.text = string.Empty;
		CreatePrice ();
		// Hide runs before UpdateUi, so after Init the window is closed and the button shows only
		// if giftBagID is 0.
		Hide ();

		UpdateUi ();
	}

	private void CreatePrice () {
		ConfigDefYKQ.YKQBase config = MyGirl.configMgr.ykq.GetYKQBase ();
		if (config != null) {
			ConfigDefYKQ.YKQShop tempShop = MyGirl.configMgr.ykq.GetShopItem (config.giftBagShopID);
			if (tempShop != null) {
				// The price format depends on the channel: for example, a priceUSD of 4.99 shows
				// "4.99$", while other channels show price followed by "¥".
				if (MyGirl.dataMgr.login.GetChannel () == DataLoginDef.PLATFORM_TYPE_JQ_GANG_AO_TAI) {
					priceText.text = tempShop.priceUSD.ToString () + "$";
				} else {
					priceText.text = tempShop.price.ToString () + "¥";
				}
			}
		}
	}

	public void Show () {
		UpdateUi ();
    }

    /// <summary>
    /// Hiding also closes the window, which runs the effect checks on the other panels again.
    /// </summary>
    public void Hide () {
        gifeBagBtn.gameObject.SetActive (false);
        CloseGifeBagPage ();
    }

	public void UpdateUi () {
		if (MyGirl.sceneMgr.ykq.data.role.giftBagID == 0) {
			gifeBagBtn.gameObject.SetActive (true);
		} else {
			gifeBagBtn.gameObject.SetActive (false);
		}
	}

	private void OpenGifeBagPage () {
		MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect ();
		MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect ();
		gifeBagPage.SetActive (true);
		ConfigDefYKQ.YKQBase config = MyGirl.configMgr.ykq.GetYKQBase ();
		if (config != null) {
			ConfigDefYKQ.YKQShop tempShop = MyGirl.configMgr.ykq.GetShopItem (config.giftBagShopID);
			if (tempShop != null) {
				gifeBagPageIcon.texture = MyGirl.resourcesMgr.load.GetIconResources (tempShop.icon);
				gifeBagPageIcon.SetNativeSize ();
			}
		}

	}

	private void CloseGifeBagPage () {
		gifeBagPage.SetActive (false);
		MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect ();
		MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect ();
	}

	private void GifeBagBtnClick () {
		OpenGifeBagPage ();
	}
    
    private void GifeBagPageBuyBtnClick () {
        // The window closes before payment starts, so the effects are restored whatever the
        // result.
        CloseGifeBagPage();
		ConfigDefYKQ.YKQBase config = MyGirl.configMgr.ykq.GetYKQBase ();
		if (config != null) {
			ConfigDefYKQ.YKQShop tempShop = MyGirl.configMgr.ykq.GetShopItem (config.giftBagShopID);
			if (tempShop != null) {
				// Subtype 1 goes to the SDK with payid, both prices, title and id; any other
				// subtype is bought once through the shop command.
				if (tempShop.subtype == 1) {
					MyGirl.sdkMgr.Charge (tempShop.payid, tempShop.price, tempShop.priceUSD, tempShop.title, tempShop.id);
				} else {
					MyGirl.commandMgr.ykq.ShopBuy (tempShop.id, 1);
				}
			}
		}
    }

	private void GifeBagPageCloseBtnClick () {
        CloseGifeBagPage();
	}

	public void BuyGiftBagComplete (int _giftBagShopID, string _giftBagName) {
		ConfigDefYKQ.YKQBase config = MyGirl.configMgr.ykq.GetYKQBase ();
		// Only a purchase whose id matches the configured gift bag shows the tip and hides the
		// button, without waiting for giftBagID to change.
		if (config != null && config.giftBagShopID == _giftBagShopID) {
			List<string> tempList = new List<string> ();
			tempList.Add (_giftBagName);
			MyGirl.sceneMgr.tip.OpenTip (MyGirl.language.ykq.Shop (2, tempList), true);
			gifeBagBtn.gameObject.SetActive (false);
		}
	}
}

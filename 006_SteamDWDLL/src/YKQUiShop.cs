/*
 * Runs the shop screen with three tabs, RMB, diamond and equipment, chosen through the button bar.
 * The bar calls SelectRmb, SelectDiamond or SelectEquip. These switch the visible page only when
 * the tab changes and report that change back, so the bar moves its highlight. Clear resets the
 * tab to NULL, so the next Show always reselects a tab. A single equipment buy page can be opened
 * on top and is destroyed on close or clear. Buy failures can route the error tip's OK button to a
 * tab.
 */
using GameDWDLL;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShop : MonoBehaviour
{
    public YKQUiShopEquipListPage equipListPage;
    public YKQUiShopMyInfo myInfo;
    public YKQUiShopBuyPage buyPage;
    public YKQUiShopBtnBar btnBar;
    public Button backBtn;

    /// <summary>
    /// The current tab; NULL after Clear, so any Select call then counts as a change.
    /// </summary>
    private ShopType selectShopType;


    private YKQUiEquipBuyPage equipBuyPage;

    public void Init() {
        equipListPage.Init();
        myInfo.Init();
        buyPage.Init();
        btnBar.Init();

        backBtn.onClick.AddListener(BackBtnClick);

        Clear();
        Hide();
    }

    public void Run(float _time)
    {

    }

    public void Show(bool _rmb = false, bool _diamond = false, bool _equip = false) {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        // The wait mask and prize tip are attached to this screen's transform and reset before it
        // opens.
        MyGirl.sceneMgr.waitMask.SetData(base.transform);
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(base.transform);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        gameObject.SetActive(true);
        myInfo.UpdateUi();
        // Selecting a tab goes through the bar's click handler, so opening the shop also plays the
        // button sound.
        btnBar.Show(_rmb, _diamond, _equip);
    }

    public void Hide() {
        // Clearing before hiding closes any equipment buy page and resets the tab for the next
        // Show.
        Clear();
        gameObject.SetActive(false);
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect();
    }

    public void UpdateUi() {
        equipListPage.UpdateUi();
        buyPage.UpdateUi();
    }

    public void Clear() {
        buyPage.gameObject.SetActive(false);
        equipListPage.gameObject.SetActive(false);
        equipListPage.Clear();
        buyPage.Clear();
        btnBar.Clear();
        CloseEquipBuyPage();

        selectShopType = ShopType.NULL;
    }

    void BackBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Hide();
    }

    public bool SelectRmb() {
        if (selectShopType != ShopType.RMB) {
            selectShopType = ShopType.RMB;
            // The numeric shop types passed to the pages are 1 for RMB, 3 for diamond and 2 for
            // equipment, not the ShopType values.
            buyPage.SetShopType(1);
            buyPage.gameObject.SetActive(true);
            equipListPage.gameObject.SetActive(false);
            return true;
        }
        return false;
    }

    public bool SelectDiamond() {
        if (selectShopType != ShopType.DIAMOND) {
            selectShopType = ShopType.DIAMOND;
            buyPage.SetShopType(3);
            buyPage.gameObject.SetActive(true);
            equipListPage.gameObject.SetActive(false);
            return true;
        }
        return false;
    }

    public bool SelectEquip() {
        if (selectShopType != ShopType.EQUIP) {
            selectShopType = ShopType.EQUIP;
            equipListPage.SetShopType(2);
            buyPage.gameObject.SetActive(false);
            equipListPage.gameObject.SetActive(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 打开购买装备页
    /// </summary>
    public void OpenEquipBuyPage(YKQDataShopBuyItem _data) {
        // Ignored when a buy page is already open, the prefab is missing or _data is null, so at
        // most one page exists.
        if (equipBuyPage == null && MyGirl.sceneMgr.ykq.resources.equipBuyPage != null && _data != null) {
            GameObject obj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.equipBuyPage, base.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            equipBuyPage = obj.GetComponent<YKQUiEquipBuyPage>();
            equipBuyPage.Init();
            // Its close callback destroys it here and clears the field, which allows the next
            // open.
            equipBuyPage.closeClickFun = CloseEquipBuyPage;
            equipBuyPage.SetData(_data);
        }
    }

    void CloseEquipBuyPage() {
        if (equipBuyPage != null) {
            GameObject.DestroyImmediate(equipBuyPage.gameObject);
            equipBuyPage = null;
        }
    }

    public void BuyFail(int _result) {
        MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(_result);
        // Results -3 and -6 make the tip's OK switch to the RMB tab, and -7 to the diamond tab;
        // other results only show the error.
        if (_result == -3 || _result == -6) {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyFailTipOkBtnClickRMB;
        } else if (_result == -7) {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyFailTipOkBtnClickMoney;
        }
    }

    void BuyFailTipOkBtnClickRMB() {
        btnBar.Show(true, false, false);
    }

    void BuyFailTipOkBtnClickMoney() {
        btnBar.Show(false, true, false);
    }

    private enum ShopType {
        NULL,
        EQUIP,
        RMB,
        DIAMOND
    }
}

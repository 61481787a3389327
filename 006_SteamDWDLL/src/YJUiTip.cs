/*
 * Shows one modal tip page at a time, made from one of three prefabs under this object, and sends
 * its button clicks to optional callbacks. Each open first destroys the current page. Open1 and
 * Open2 only show text and leave the callbacks as they are, so callers assign okBtnClickFun and
 * cancelBtnClickFun before calling them. The methods that use the third prefab install their own
 * OK callback, which moves to a given page. After a click, the page and both callbacks are removed
 * unless the matching delete flag was set to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiTip : MonoBehaviour
{
    //Page预设
    public GameObject tipPagePrefab1;
    /// <summary>
    /// The third prefab is shared by the chapter and shop shortcut prompts.
    /// </summary>
    public GameObject tipPagePrefab2;
    public GameObject tipPagePrefab3;
    public YJUiTipBuyPower buyPower;

    //Page回调
    public delegate void BtnClickFun();
    /// <summary>
    /// Each is called from its Page*BtnClick handler before the page is removed. Both are set to
    /// null by Clear and by any click that removes the page.
    /// </summary>
    public BtnClickFun okBtnClickFun;
    public BtnClickFun cancelBtnClickFun;

    //当前页面Page
    private bool isOkBtnClickDelPage;
    /// <summary>
    /// Both flags are taken from the Open* arguments each time a page is shown. The setters below
    /// can change them while the page is open.
    /// </summary>
    private bool isCancelBtnClickDelPage;
    private YJUiTipPage tipPage;

    public void Init()
    {
        buyPower.Init();
    }

    public void Run(float _time)
    {

    }

    /// <summary>
    /// Clear also closes buyPower, which drops any pending stamina purchase.
    /// </summary>
    public void Clear()
    {
        buyPower.Close();
        okBtnClickFun = null;
        cancelBtnClickFun = null;

        if (tipPage != null)
        {
            // DestroyImmediate removes the page right away, so a page made later in the same call
            // never exists alongside it.
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }
    }

    public void UpdateUi()
    {

    }

    public void Close()
    {
        Clear();
    }

    //--------------------

    public void Open1(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        // The old page is destroyed even when prefab 1 is missing; in that case no page is shown
        // and the flags keep their old values.
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab1 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject go = GameObject.Instantiate(tipPagePrefab1, transform) as GameObject;
            // Resetting the local transform puts the page at the parent's origin at unit scale.
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            tipPage = go.GetComponent<YJUiTipPage>();
            // Init clears the text, so SetData must follow it.
            tipPage.Init();
            tipPage.SetData(_tip);
        }
    }

    public void Open2(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab2 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject go = GameObject.Instantiate(tipPagePrefab2, transform) as GameObject;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            tipPage = go.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);
        }
    }

    public void OpenStroyLineToChapter(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject go = GameObject.Instantiate(tipPagePrefab3, transform) as GameObject;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            tipPage = go.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            // Only the OK callback is replaced; any cancel callback set earlier stays.
            okBtnClickFun = StroyLineToChapterOkBtnClick;
        }
        else
        {
            // With no prefab there is no page, and any earlier OK callback is dropped.
            okBtnClickFun = null;
        }
    }

    public void OpenShopEquip(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject go = GameObject.Instantiate(tipPagePrefab3, transform) as GameObject;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            tipPage = go.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            // The OK callback moves to the equipment shop.
            okBtnClickFun = ShopEquipOkBtnClick;
        }
        else
        {
            okBtnClickFun = null;
        }
    }

    public void OpenShopDiamond(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject go = GameObject.Instantiate(tipPagePrefab3, transform) as GameObject;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            tipPage = go.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            // The OK callback moves to the diamond shop.
            okBtnClickFun = ShopDiamondOkBtnClick;
        }
        else
        {
            okBtnClickFun = null;
        }
    }

    public void OpenShopMoney(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject go = GameObject.Instantiate(tipPagePrefab3, transform) as GameObject;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            tipPage = go.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            // The OK callback moves to the money shop.
            okBtnClickFun = ShopMoneyOkBtnClick;
        }
        else
        {
            okBtnClickFun = null;
        }
    }

    /// <summary>
    /// Clicks are ignored when no page is shown.
    /// </summary>
    public void PageOkBtnClick()
    {
        if (tipPage != null)
        {
            if (okBtnClickFun != null)
            {
                okBtnClickFun();
            }

            if (isOkBtnClickDelPage)
            {
                // The callback can remove the page itself. For example, ShopEquipOkBtnClick calls
                // CloseAll, which calls tip.Close and Clear, so tipPage is already null here.
                if (tipPage != null)
                {
                    DestroyImmediate(tipPage.gameObject);
                    tipPage = null;
                }

                okBtnClickFun = null;
                cancelBtnClickFun = null;
            }
        }
    }

    public void PageCancelBtnClick()
    {
        if (tipPage != null)
        {
            if (cancelBtnClickFun != null)
            {
                cancelBtnClickFun();
            }

            // With the flag false the page and callbacks stay, so the cancel button can be pressed
            // again.
            if (isCancelBtnClickDelPage)
            {
                if (tipPage != null)
                {
                    DestroyImmediate(tipPage.gameObject);
                    tipPage = null;
                }

                okBtnClickFun = null;
                cancelBtnClickFun = null;
            }
        }
    }

    /// <summary>
    /// Lets code change, after opening, whether an OK click keeps the page.
    /// </summary>
    public void SetIsOkBtnClickDelPage(bool _isDel)
    {
        isOkBtnClickDelPage = _isDel;
    }

    public void SetIsCancelBtnClickDelPage(bool _isDel)
    {
        isCancelBtnClickDelPage = _isDel;
    }

    //--------------------

    private void StroyLineToChapterOkBtnClick()
    {
        // The chapter page opens first and the story-line page is closed afterwards, because
        // OpenUi closes nothing.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.CHAPTER);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);
    }

    private void ShopEquipOkBtnClick()
    {
        // CloseAll also removes this tip page and nulls the callbacks, before PageOkBtnClick
        // reaches its removal step.
        MyGirl.sceneMgr.yj.ui.CloseAll();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);
    }

    private void ShopDiamondOkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.CloseAll();
        // SHOP_RMB is routed by OpenUi to the same shop.Open as SHOP.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_RMB);
    }

    private void ShopMoneyOkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.CloseAll();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_MONEY);
    }
}

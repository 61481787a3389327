/*
 * Central UI hub that holds every panel, initializes them, passes frame ticks to them and sends
 * refresh broadcasts. It routes page opens and closes by UI_PAGE. uiPage records the page last
 * opened through OpenUi, and the IsPage* queries read it. Variant pages map to other entry methods
 * on a shared panel when opening: gallery phone, shop money or equip, and message WeiXin or phone.
 * When closing, each variant maps to that panel's single Close. OpenUi and CloseUi clear running
 * effects before they act.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUi : MonoBehaviour
{
    /// <summary>
    /// effect is added as a component in Init; the other panels are references assigned from
    /// outside.
    /// </summary>
    public YJUiEffect effect;
    public YJUiIndex index;
    public YJUiStroyLine stroyLine;
    public YJUiStroy stroy;
    public YJUiStroySettlement stroySettlement;
    public YJUiGallery gallery;
    public YJUiShop shop;
    public YJUiBag bag;
    public YJUiMessage message;
    public YJUiChapter chapter;
    public YJUiCompany company;
    public YJUiMail mail;
    public YJUiLuckDraw luckDraw;
    public YJUiLoadingRes loadingRes;
    public YJUiPopPrize popPrize;
    public YJUiErrorTip errorTip;
    public YJUiTip tip;
    public YJUiGuide guide;

    /// <summary>
    /// NULL (0) marks an unknown page. Several values are variants that route to the same panel.
    /// </summary>
    public enum UI_PAGE
    {
        NULL = 0,
        INDEX = 1,
        STROY_LINE = 2,
        STROY = 3,
        GALLERY = 4,
        GALLERY_PHONE = 5,
        SHOP = 6,
        SHOP_RMB = 7,
        SHOP_MONEY = 8,
        SHOP_EQUIP = 9,
        BAG = 10,
        MESSAGE = 11,
        MESSAGE_WEIXIN = 12,
        MESSAGE_PHONE = 13,
        CHAPTER = 14,
        COMPANY = 15,
        MAIL = 16,
        LUCKDRAW = 17,
    }
    /// <summary>
    /// Only Init (INDEX) and OpenUi set this. CloseUi and CloseAll leave it unchanged, so IsPage*
    /// keeps reporting the last opened page until another OpenUi.
    /// </summary>
    private UI_PAGE uiPage;

    public void Init()
    {
        effect = gameObject.AddComponent<YJUiEffect>();
        effect.Init();
        index.Init();
        stroyLine.Init();
        stroy.Init();
        stroySettlement.Init();
        gallery.Init();
        shop.Init();
        bag.Init();
        message.Init();
        chapter.Init();
        company.Init();
        mail.Init();
        luckDraw.Init();
        loadingRes.Init();
        popPrize.Init();
        errorTip.Init();
        tip.Init();
        guide.Init();

        // The index page is the starting page; this sets only the field and does not call
        // index.Open.
        uiPage = UI_PAGE.INDEX;
    }

    /// <summary>
    /// Each panel is null-checked. stroySettlement has no Run call here. effect and guide tick
    /// last, after every other panel in the same frame.
    /// </summary>
    public void Run(float _time)
    {
        if (index != null)
        {
            index.Run(_time);
        }

        if (stroyLine != null)
        {
            stroyLine.Run(_time);
        }

        if (stroy != null)
        {
            stroy.Run(_time);
        }

        if (gallery != null)
        {
            gallery.Run(_time);
        }

        if (shop != null)
        {
            shop.Run(_time);
        }

        if (bag != null)
        {
            bag.Run(_time);
        }

        if (message != null)
        {
            message.Run(_time);
        }

        if (chapter != null)
        {
            chapter.Run(_time);
        }

        if (company != null)
        {
            company.Run(_time);
        }

        if (mail != null)
        {
            mail.Run(_time);
        }

        if (luckDraw != null)
        {
            luckDraw.Run(_time);
        }

        if (loadingRes != null)
        {
            loadingRes.Run(_time);
        }

        if (popPrize != null)
        {
            popPrize.Run(_time);
        }

        if (errorTip != null)
        {
            errorTip.Run(_time);
        }

        if (tip != null)
        {
            tip.Run(_time);
        }

        if (effect != null)
        {
            effect.Run(_time);
        }

        if (guide != null)
        {
            guide.Run(_time);
        }
    }

    /// <summary>
    /// Unlike Run, this has no null checks, so every listed panel must be assigned.
    /// </summary>
    public void UpdateUi()
    {
        index.UpdateUi();
        stroyLine.UpdateUi();
        stroy.UpdateUi();
        gallery.UpdateUi();
        shop.UpdateUi();
        bag.UpdateUi();
        message.UpdateUi();
        chapter.UpdateUi();
        company.UpdateUi();
        mail.UpdateUi();
        luckDraw.UpdateUi();
        loadingRes.UpdateUi();
        popPrize.UpdateUi();
        errorTip.UpdateUi();
        tip.UpdateUi();
        guide.UpdateUi();
        message.UpdateUi();
    }

    /// <summary>
    /// Only the panels listed here receive role-info refreshes.
    /// </summary>
    public void UpdateRoleInfo()
    {
        index.UpdateRoleInfo();
        stroyLine.UpdateRoleInfo();
        gallery.UpdateRoleInfo();
        shop.UpdateRoleInfo();
        bag.UpdateRoleInfo();
        luckDraw.UpdateRoleInfo();
        company.UpdateRoleInfo();
        chapter.UpdateRoleInfo();
        message.UpdateRoleInfo();
    }

    /// <summary>
    /// Opening a page does not close the current one. Callers close it themselves, either with
    /// CloseUi after opening or with CloseAll before opening.
    /// </summary>
    public void OpenUi(UI_PAGE _page)
    {
        effect.Clear();
        uiPage = _page;

        // SHOP and SHOP_RMB both reach shop.Open. Any value not listed, such as NULL or
        // (UI_PAGE)99, opens nothing and leaves uiPage at NULL.
        if (_page == UI_PAGE.INDEX)
        {
            index.Open();
        }
        else if (_page == UI_PAGE.STROY_LINE)
        {
            stroyLine.Open();
        }
        else if (_page == UI_PAGE.STROY)
        {
            stroy.Open();
        }
        else if (_page == UI_PAGE.GALLERY)
        {
            gallery.Open();
        }
        else if (_page == UI_PAGE.GALLERY_PHONE)
        {
            gallery.OpenPhone();
        }
        else if (_page == UI_PAGE.SHOP || _page == UI_PAGE.SHOP_RMB)
        {
            shop.Open();
        }
        else if (_page == UI_PAGE.SHOP_MONEY)
        {
            shop.OpenMoney();
        }
        else if (_page == UI_PAGE.SHOP_EQUIP)
        {
            shop.OpenEquip();
        }
        else if (_page == UI_PAGE.BAG)
        {
            bag.Open();
        }
        else if (_page == UI_PAGE.MESSAGE)
        {
            message.Open();
        }
        else if (_page == UI_PAGE.MESSAGE_WEIXIN)
        {
            message.OpenWeiXin();
        }
        else if (_page == UI_PAGE.MESSAGE_PHONE)
        {
            message.OpenPhone();
        }
        else if (_page == UI_PAGE.CHAPTER)
        {
            chapter.Open();
        }
        else if (_page == UI_PAGE.COMPANY)
        {
            company.Open();
        }
        else if (_page == UI_PAGE.MAIL)
        {
            mail.Open();
        }
        else if (_page == UI_PAGE.LUCKDRAW)
        {
            luckDraw.Open();
        }
        else
        {
            uiPage = UI_PAGE.NULL;
        }
    }

    /// <summary>
    /// Passing NULL or an unlisted value only clears effects.
    /// </summary>
    public void CloseUi(UI_PAGE _page)
    {
        effect.Clear();

        if (_page == UI_PAGE.INDEX)
        {
            index.Close();
        }
        else if (_page == UI_PAGE.STROY_LINE)
        {
            stroyLine.Close();
        }
        else if (_page == UI_PAGE.STROY)
        {
            stroy.Close();
        }
        else if (_page == UI_PAGE.GALLERY || _page == UI_PAGE.GALLERY_PHONE)
        {
            gallery.Close();
        }
        else if (_page == UI_PAGE.SHOP || _page == UI_PAGE.SHOP_RMB || _page == UI_PAGE.SHOP_MONEY || _page == UI_PAGE.SHOP_EQUIP)
        {
            shop.Close();
        }
        else if (_page == UI_PAGE.BAG)
        {
            bag.Close();
        }
        else if (_page == UI_PAGE.MESSAGE || _page == UI_PAGE.MESSAGE_WEIXIN || _page == UI_PAGE.MESSAGE_PHONE)
        {
            message.Close();
        }
        else if (_page == UI_PAGE.CHAPTER)
        {
            chapter.Close();
        }
        else if (_page == UI_PAGE.COMPANY)
        {
            company.Close();
        }
        else if (_page == UI_PAGE.MAIL)
        {
            mail.Close();
        }
        else if (_page == UI_PAGE.LUCKDRAW)
        {
            luckDraw.Close();
        }
    }

    /// <summary>
    /// Closes every panel, including stroySettlement, loadingRes, popPrize, errorTip and tip, which
    /// have no page value. effect and guide are cleared rather than closed. tip.Close also removes
    /// any open tip page and its callbacks.
    /// </summary>
    public void CloseAll()
    {
        index.Close();
        stroyLine.Close();
        stroy.Close();
        stroySettlement.Close();
        gallery.Close();
        shop.Close();
        bag.Close();
        message.Close();
        chapter.Close();
        company.Close();
        mail.Close();
        luckDraw.Close();
        loadingRes.Close();
        popPrize.Close();
        errorTip.Close();
        tip.Close();

        effect.Clear();
        guide.Clear();
    }

    //--------------------

    public bool IsPageIndex()
    {
        if (uiPage == UI_PAGE.INDEX)
        {
            return true;
        }

        return false;
    }

    public bool IsPageStroyLine()
    {
        if (uiPage == UI_PAGE.STROY_LINE)
        {
            return true;
        }

        return false;
    }

    public bool IsPageShop()
    {
        // All four shop variants count as the shop page.
        if (uiPage == UI_PAGE.SHOP || uiPage == UI_PAGE.SHOP_EQUIP || uiPage == UI_PAGE.SHOP_MONEY || uiPage == UI_PAGE.SHOP_RMB)
        {
            return true;
        }

        return false;
    }

    public bool IsPageLuckDraw()
    {
        if (uiPage == UI_PAGE.LUCKDRAW)
        {
            return true;
        }

        return false;
    }

    public bool IsPageCompany()
    {
        if (uiPage == UI_PAGE.COMPANY)
        {
            return true;
        }

        return false;
    }

    public bool IsPageChapter()
    {
        if (uiPage == UI_PAGE.CHAPTER)
        {
            return true;
        }

        return false;
    }

    //--------------------

    public bool IsOpenStroySettlement()
    {
        // Reads the panel's own active flag, not whether its parents are active.
        if (stroySettlement.gameObject.activeSelf)
        {
            return true;
        }

        return false;
    }
}

/*
 * Switches the message screen between its WeiXin and phone tabs. Clicking a tab that is not
 * selected closes the other tab's page, records the choice, swaps both button sprites and tells
 * the girl list to switch. Clicking the tab already selected does nothing. Clear sets the choice
 * to NULL without touching the sprites, which lets the screen's SelectWeiXin or SelectPhone force
 * a full switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessageBtnBar : MonoBehaviour {
    public Sprite weiXinSelectSprite;
    public Sprite weiXinNormalSprite;
    public Sprite phoneSelectSprite;
    public Sprite phoneNormalSprite;

    public Button weiXinBtn;
    public Image weiXinBtnImg;
    public Button phoneBtn;
    public Image phoneBtnImg;

    /// <summary>
    /// NULL means no tab is chosen, the state after Clear.
    /// </summary>
    enum SelectType
    {
        NULL,
        WEIXIN,
        PHONE
    }
    SelectType selectType;

    public void Init()
    {
        weiXinBtn.onClick.AddListener(WeiXinBtnClick);
        phoneBtn.onClick.AddListener(PhoneBtnClick);

        Clear();
    }

    void WeiXinBtnClick()
    {
        if (selectType != SelectType.WEIXIN)
        {
            MyGirl.sceneMgr.yj.ui.message.phonePage.Close();
            selectType = SelectType.WEIXIN;
            UpdateUi();
            MyGirl.sceneMgr.yj.ui.message.girlList.SelectWeiXin();
        }
    }

    void PhoneBtnClick()
    {
        if (selectType != SelectType.PHONE)
        {
            MyGirl.sceneMgr.yj.ui.message.chatPage.Close();
            selectType = SelectType.PHONE;
            UpdateUi();
            MyGirl.sceneMgr.yj.ui.message.girlList.SelectPhone();
        }
    }

    /// <summary>
    /// With NULL neither branch runs, so both buttons keep their last sprites.
    /// </summary>
    void UpdateUi()
    {
        if (selectType == SelectType.WEIXIN)
        {
            weiXinBtnImg.sprite = weiXinSelectSprite;
            phoneBtnImg.sprite = phoneNormalSprite;
        }
        else if (selectType == SelectType.PHONE)
        {
            weiXinBtnImg.sprite = weiXinNormalSprite;
            phoneBtnImg.sprite = phoneSelectSprite;
        }
    }

    public void Clear()
    {
        selectType = SelectType.NULL;
        UpdateUi();
    }

    /// <summary>
    /// Reuses the click handler, so it too does nothing when this tab is already selected.
    /// </summary>
    public void SelectWeiXin()
    {
        WeiXinBtnClick();
    }

    public void SelectPhone()
    {
        PhoneBtnClick();
    }

    public bool IsSelectWeiXin()
    {
        if (selectType == SelectType.WEIXIN)
        {
            return true;
        }

        return false;
    }

    public bool IsSelectPhone()
    {
        if (selectType == SelectType.PHONE)
        {
            return true;
        }

        return false;
    }

}

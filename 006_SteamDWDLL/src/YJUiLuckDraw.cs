/*
 * Luck-draw screen. Its buttons send girl or equipment draw requests for 1 or 10 through the
 * command manager. Results come back through LuckdrawGirlComplete and LuckdrawEquipComplete, which
 * open the one-result or ten-result page and fill it. It also holds the frame, piece and currency
 * sprites that result items read through the scene manager's luckDraw reference. Open and Close
 * both close every result page first, so no old result shows when the screen reappears.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiLuckDraw : MonoBehaviour
{
    #region ui

    /// <summary>
    /// Shared sprites for the result items: the frames and piece icons are chosen by girl quality,
    /// and the piece and money icons mark rewards that were converted.
    /// </summary>
    public Sprite pieceIconSprite = null;
    public Sprite moneyIconSprite = null;

    public Sprite frameS = null;
    public Sprite frameA = null;
    public Sprite frameB = null;
    public Sprite frameC = null;

    public Sprite pieceIconS = null;
    public Sprite pieceIconA = null;
    public Sprite pieceIconB = null;
    public Sprite pieceIconC = null;

    public Button backBtn = null;
    public Button girlTenBtn = null;
    public Button girlOneBtn = null;
    public Button equipTenBtn = null;
    public Button equipOneBtn = null;

    public YJUiMyInfo myInfo = null;
    public YJUiLuckDrawGirlTenPage girlTenPage = null;
    public YJUiLuckDrawGirlOnePage girlOnePage = null;
    public YJUiLuckDrawEquipTenPage equipTenPage = null;
    public YJUiLuckDrawEquipOnePage equipOnePage = null;

    #endregion

    #region Init

    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);
        girlTenBtn.onClick.AddListener(GirlTenBtnClick);
        girlOneBtn.onClick.AddListener(GirlOneBtnClick);
        equipTenBtn.onClick.AddListener(EquipTenBtnClick);
        equipOneBtn.onClick.AddListener(EquipOneBtnClick);

        myInfo.Init();
        // The info bar shows money and diamond, and its third slot is set to NULL.
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);

        girlTenPage.Init();
        girlOnePage.Init();
        equipTenPage.Init();
        equipOnePage.Init();

        Close();
    }

    #endregion

    #region btnClick

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Goes back by opening the index page first and then closing this page.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.LUCKDRAW);
    }

    private void GirlTenBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // This only sends the request; the click changes nothing on screen by itself.
        MyGirl.commandMgr.yj.LuckdrawGirl(10);
    }

    private void GirlOneBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.LuckdrawGirl(1);
    }

    private void EquipTenBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.LuckdrawEquip(10);
    }

    private void EquipOneBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.LuckdrawEquip(1);
    }
    #endregion

    #region public Fun

    public void Run(float _time)
    {
       
    }

    public void Clear()
    {
        girlTenPage.Close();
        girlOnePage.Close();
        equipTenPage.Close();
        equipOnePage.Close();
    }

    public void UpdateUi()
    {
        UpdateRoleInfo();
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void LuckdrawGirlComplete(int _count, TalsaTo.RewardItem[] _data)
    {
        // A null or empty result opens nothing.
        if (_data != null && _data.Length > 0)
        {
            // Only counts 1 and 10 have a page; any other count shows nothing.
            if (_count == 1)
            {
                girlOnePage.Open();
                girlOnePage.SetData(_data);
            }
            else if (_count == 10)
            {
                girlTenPage.Open();
                girlTenPage.SetData(_data);
            }
        }
    }

    public void LuckdrawEquipComplete(int _count, TalsaTo.RewardItem[] _data)
    {
        if (_data != null && _data.Length > 0)
        {
            if (_count == 1)
            {
                equipOnePage.Open();
                equipOnePage.SetData(_data);
            }
            else if (_count == 10)
            {
                equipTenPage.Open();
                equipTenPage.SetData(_data);
            }
        }
    }

    public void LuckdrawFail(int _result)
    {
        // The failure code goes unchanged to the shared error tip.
        MyGirl.sceneMgr.yj.ui.errorTip.LuckDrawFail(_result);
    }

    #endregion
}

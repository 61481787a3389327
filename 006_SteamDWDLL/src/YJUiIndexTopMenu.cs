/*
 * Top menu of the index screen, which owns the game-settings and gift-bag panels. Init wires its
 * two buttons and initialises both panels, UpdateUi refreshes them and sets the gift-bag button
 * from role data, and Close closes both panels through Clear before hiding itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiIndexTopMenu : MonoBehaviour
{
    #region ui

    public Button setBtn = null;
    public Button giftBagBtn = null;
    public YJUiGameSet gameSet = null;
    public YJUiGiftBag giftBag = null;

    #endregion

    #region Init

    public void Init()
    {
        setBtn.onClick.AddListener(SetBtnClick);
        giftBagBtn.onClick.AddListener(GiftBagBtnClick);

        gameSet.Init();
        giftBag.Init();
    }

    #endregion

    #region btnClick

    private void SetBtnClick()
    {
        // The button sound plays before the panel opens; the gift-bag button does the same.
        MyGirl.sound.PlayBtnSound();
        gameSet.Open();
    }

    private void GiftBagBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
       giftBag.Open();
    }

    #endregion

    #region public Fun

    public void Run(float _time)
    {
       
    }

    public void Clear()
    {
        gameSet.Close();
        giftBag.Close();
    }

    public void UpdateUi()
    {
        gameSet.UpdateUi();
        giftBag.UpdateUi();

        // The gift-bag button is visible only while the role's giftBagID is 0; any other value
        // hides it.
        if(MyGirl.sceneMgr.yj.data.role.giftBagID == 0)
        {
            giftBagBtn.gameObject.SetActive(true);
        }
        else
        {
            giftBagBtn.gameObject.SetActive(false);
        }
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    #endregion
}

/*
 * Left-side menu of the index screen. Init wires the sign and activity buttons so each opens its
 * panel through the global scene manager, and hides both tip images. Show and Hide switch the
 * whole menu on and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiIndexLeftMenu : MonoBehaviour
{
    #region ui

    public Button signBtn = null;
    public Image signBtnTipImg = null;
    public Button activityBtn = null;
    public Image activityBtnTipImg = null;

    #endregion

    #region Init

    public void Init()
    {
        // Call Init once: AddListener adds a listener on each call, so a second call would run the
        // handler twice per click.
        signBtn.onClick.AddListener(SignBtnClick);
        // The tip images start hidden, and nothing in this class shows them again.
        signBtnTipImg.gameObject.SetActive(false);
        activityBtn.onClick.AddListener(ActivityBtnClick);
        activityBtnTipImg.gameObject.SetActive(false);
    }

    #endregion

    #region btnClick

    private void SignBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.index.sign.Open();
    }

    private void ActivityBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.index.activity.Open();
    }

    #endregion

    #region public Fun

    public void Run(float _time)
    {
       
    }

    public void Clear()
    {

    }

    public void UpdateUi()
    {
       
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    #endregion
}

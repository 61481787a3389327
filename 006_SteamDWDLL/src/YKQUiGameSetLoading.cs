/*
 * Confirmation dialog for downloading the remaining resources. Show puts the remaining size into
 * the GameSet(6) text. OK hands this panel's callbacks to the shared loading UI and starts the
 * download, and each callback closes the dialog and shows a success or failure tip.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YKQUiGameSetLoading : MonoBehaviour {
    public Text titleText;
    public Text tipText;
    public Button closeBtn;
    public Button okBtn;
    public Button cancelBtn;

    public void Init()
    {
        titleText.text = MyGirl.language.ykq.GameSet (22, null);
        tipText.text = string.Empty;
        closeBtn.onClick.AddListener(CloseBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);
        Hide();
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        Hide ();
    }

    void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        Hide ();
    }

    /// <summary>
    /// The dialog stays visible until one of the callbacks hides it.
    /// </summary>
    void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        // The callbacks are assigned, not added, so they replace any handler set earlier on the
        // shared loading UI. They are set before the download starts so they are in place for its
        // result.
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        // The count passed comes from loadingRes at the time of the click.
        MyGirl.sceneMgr.ykq.ui.loading.StartLoadingResidueRes (MyGirl.loadingMgr.loadingRes.GetDownLoadCount ());
    }

    public void Show()
    {
        List<string> list = new List<string>();
        list.Add(MyGirl.loadingMgr.loadingRes.GetResidueResSize().ToString ());
        tipText.text = MyGirl.language.ykq.GameSet (6, list);
        gameObject.SetActive (true);
    }

    public void Hide()
    {
        gameObject.SetActive (false);
    }

    void LoadingResComplete()
    {
        Hide ();
        MyGirl.sceneMgr.tip.OpenTip (MyGirl.language.ykq.GameSet (7, null), true);
    }

    void LoadingResFail()
    {
        Hide ();
        MyGirl.sceneMgr.tip.OpenTip (MyGirl.language.ykq.GameSet (8, null), true);
    }
}

/*
 * Confirmation dialog for restarting. Show writes the given count into the title and opens the
 * dialog. OK sends a ReStart command, hides the dialog and raises a wait mask; close and cancel
 * only hide it. The outcome arrives through ReStartComplete or ReStartFail, and both clear the
 * wait mask first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class YKQUiGameSetStroy : MonoBehaviour
{
    public Text         tipText;
    public Text         titleText;

    public Button       closeBtn;
    public Button       okBtn;
    public Button       cancelBtn;

    public void Init()
    {
        tipText.text    = MyGirl.language.ykq.GameSet(21);
        titleText.text  = string.Empty;

        closeBtn.onClick.AddListener(CloseBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);

        Hide();
    }


    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Hide();
    }

    void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Hide();
    }

    void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.commandMgr.ykq.ReStart();
        Hide();
        // The wait mask stays up until ReStartComplete or ReStartFail clears it.
        MyGirl.sceneMgr.waitMask.Open(string.Empty);
    }


    public void Show(int _stroyReset)
    {
        titleText.text  = MyGirl.language.ykq.GameSet(19, new List<string> {_stroyReset.ToString()});
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }


    public void ReStartComplete()
    {
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(20));
    }

    public void ReStartFail(int _result)
    {
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.ykq.ui.errorTip.ReStartFail(_result);

        // Only result -1 gets a follow-up: pressing OK on the tip then closes game settings and
        // opens the shop.
        if(_result == -1)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = StartFailTipOkBtnClick;
        }
    }

    void StartFailTipOkBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.gameSet.Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
    }
}

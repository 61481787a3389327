/*
 * Two-button tip panel: Init empties the text and wires OK and cancel, each playing the button
 * sound and handing off to the matching handler on MyGirl.sceneMgr.tip; each Init call adds the
 * listeners again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTipPage1 : MonoBehaviour
{
    public Button okBtn;
    public Button cancelBtn;
    public Text tipText;

    public void Init()
    {
        tipText.text = string.Empty;

        okBtn.onClick.AddListener(OkBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.tip.OkBtnClick();
    }

    private void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.tip.CancelBtnClick();
    }

    public void SetData(string _tip)
    {
        tipText.text = _tip;
    }
}

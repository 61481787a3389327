/*
 * One-button tip panel: Init empties the text and wires the OK button, which plays the button
 * sound and hands off to OkBtnClick on MyGirl.sceneMgr.tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTipPage : MonoBehaviour
{
    public Button okBtn;
    public Text tipText;

    public void Init()
    {
        tipText.text = string.Empty;

        okBtn.onClick.AddListener(OkBtnClick);
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.tip.OkBtnClick();
    }

    public void SetData(string _tip)
    {
        tipText.text = _tip;
    }
}

/*
 * Represents one reply option in the phone chat. It shows the answer's text; on click it plays the
 * button sound, runs the answer's result string through the string-code interpreter, hides the
 * chat's button list and asks the phone for the next entry using the answer id and the entry's
 * nextid.
 */
using static ConfigDefYKQ;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiPhoneSelectBtn : MonoBehaviour
{
    public Image btnImg;
    public Text contentText;
    public Button btn;

    private YKQStoryChooseAnswer dialogueData;
    private int nextID;

    public void Init()
    {
        contentText.text = string.Empty;
        btn.onClick.AddListener(BtnClick);
    }

    private void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (dialogueData != null)
        {
            if (string.IsNullOrEmpty(dialogueData.result) == false)
            {
                // The result string is evaluated before NextStroy, so the next entry loads after
                // it has run.
                MyGirl.stringCode.Analysis(dialogueData.result);
            }
            MyGirl.sceneMgr.ykq.ui.phone.chat.btnList.gameObject.SetActive(false);
            MyGirl.sceneMgr.ykq.ui.phone.NextStroy(dialogueData.id, nextID);
        }
    }

    /// <summary>
    /// With null data the button stays blank and its click does nothing beyond the sound.
    /// </summary>
    public void SetData(YKQStoryChooseAnswer _data, int _nextID)
    {
        if (_data != null)
        {
            dialogueData = _data;
            nextID = _nextID;
            contentText.text = _data.text;
        }
    }
}

/*
 * One choice button: it keeps an answer and the entry's fallback next ID and shows the answer
 * text. On click it plays the button sound and passes both to the chat's SelectBtnClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiWeiXinSelectBtn : MonoBehaviour
{
    public Image btnImg;
    public Image lineImg;
    public Text contentText;
    public Button btn;

    private ConfigDefYKQ.YKQStoryChooseAnswer dialogueData;
    private int nextID;

    //Init
    public void Init()
    {
        contentText.text = string.Empty;
        btn.onClick.AddListener(BtnClick);
    }

    //按钮点击
    private void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.weiXin.chat.SelectBtnClick(dialogueData, nextID);
    }

    //设置数据
    public void SetData(ConfigDefYKQ.YKQStoryChooseAnswer _data, int _nextID)
    {
        // A null answer is ignored, leaving the text empty and the stored data unchanged.
        if (_data != null)
        {
            dialogueData = _data;
            nextID = _nextID;
            contentText.text = _data.text;
        }
    }
}

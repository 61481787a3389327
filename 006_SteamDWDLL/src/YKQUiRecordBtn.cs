/*
 * Represents one entry in a conversation record list, used for both weiXin and phone records. A
 * setter picks the title sprite, shows the 1-based index and the event description; a click opens
 * the matching screen and replays that event with its stored choices.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiRecordBtn : MonoBehaviour
{
    public Image btnImg;
    public Image titleImg;
    public Image lineImg;
    public Text contentText;
    public Text indexText;
    public Button btn;
    public Sprite weiXinTitleSprite;
    public Sprite phoneTitleSprite;

    private YKQDataWeiXinRecord weiXinData;
    private YKQDataPhoneRecord phoneData;

    public void Init()
    {
        contentText.text = string.Empty;
        indexText.text = string.Empty;
        // The listener is added here, so Init should run once per button.
        btn.onClick.AddListener(BtnClick);
    }

    private void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // weiXinData is checked first. Each setter assigns only its own field, so a button given
        // both kinds opens the weiXin screen.
        if(weiXinData != null)
        {
            MyGirl.sceneMgr.ykq.ui.weiXin.Show();
            MyGirl.sceneMgr.ykq.ui.weiXin.RecordChat(weiXinData.eventID, weiXinData.selectList);
        }
        else if(phoneData != null)
        {
            MyGirl.sceneMgr.ykq.ui.phone.Show();
            MyGirl.sceneMgr.ykq.ui.phone.RecordChat(phoneData.eventID, phoneData.selectList);
        }
    }

    public void SetWeiXinData(YKQDataWeiXinRecord _data, int _index)
    {
        titleImg.sprite = weiXinTitleSprite;

        indexText.text = _index.ToString();
        weiXinData = _data;
        ConfigDefYKQ.YKQAffairInfo eventData = MyGirl.configMgr.ykq.GetEventInfo(weiXinData.eventID);
        // When the event is not found, the content text stays empty from Init.
        if(eventData != null)
        {
            contentText.text = eventData.desc;
        }
    }

    public void SetPhoneData(YKQDataPhoneRecord _data, int _index)
    {
        titleImg.sprite = phoneTitleSprite;

        indexText.text = _index.ToString();
        phoneData = _data;
        // The lookup uses the same event table as weiXin records, keyed by the record's eventID.
        ConfigDefYKQ.YKQAffairInfo eventData = MyGirl.configMgr.ykq.GetEventInfo(phoneData.eventID);
        if (eventData != null)
        {
            contentText.text = eventData.desc;
        }
    }
}

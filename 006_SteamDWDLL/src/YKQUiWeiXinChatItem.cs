/*
 * Sizes and fills one chat bubble. The chat asks it for characters per line, sets the line count,
 * fills the text and optional voice, then reads the bubble height to stack the next one.
 */
using UnityEngine;
using UnityEngine.UI;

//聊天项目
public class YKQUiWeiXinChatItem : MonoBehaviour
{
    public Image img;
    public Text chatText;
    public Button audioBtn;

    private string audioName;
    private ulong audioDelay;

    //初始化
    public void Init()
    {
        // The voice button starts hidden; only SetData shows it, and only when a voice name is
        // given.
        chatText.text = string.Empty;
        if (audioBtn != null)
        {
            audioBtn.gameObject.SetActive(false);
            audioBtn.onClick.AddListener(AudioBtnClick);
        }
    }

    //音频按钮
    private void AudioBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.weiXin.chat.PlayChatAudio(audioName, audioDelay);
    }

    //设置文本
    public void SetData(string _text, string _audioName, ulong _audioDelay)
    {
        chatText.text = _text;

        audioName = _audioName;
        audioDelay = _audioDelay;

        if (audioBtn != null && !string.IsNullOrEmpty(audioName))
        {
            audioBtn.gameObject.SetActive(true);
        }
    }

    //获得文本行数
    public int GetTextLineMax()
    {
        // Treats every character as fontSize wide: a text box 300 wide with font size 24 holds 12
        // characters per line.
        return (int)(chatText.rectTransform.rect.width / chatText.fontSize);
    }

    //设置行数
    public void SetLine(int _line)
    {
        // Multiplies the current height, so the result is only right on the first call, while the
        // text box still has its prefab height. Example: a height of 30 and 3 lines give 90, and
        // the background becomes 130 with its 40 of padding.
        float h = _line * chatText.rectTransform.rect.height;
        chatText.rectTransform.sizeDelta = new Vector2(chatText.rectTransform.rect.width, h);
        img.rectTransform.sizeDelta = new Vector2(img.rectTransform.rect.width, chatText.rectTransform.rect.height + 40);
    }

    //获取高度
    public float GetHeight()
    {
        // The background height, padding included, is what the chat stacks bubbles by.
        return img.rectTransform.rect.height;
    }
}

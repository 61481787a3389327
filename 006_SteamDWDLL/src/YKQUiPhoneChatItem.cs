/*
 * Represents one chat bubble. Init blanks the text and hides the voice button, and SetData fills
 * the text and shows the button only when a voice name is given. The owner sizes the bubble from
 * GetTextLineMax and SetLine before reading GetHeight to stack it.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiPhoneChatItem : MonoBehaviour
{
    public Image img;
    public Text chatText;
    public Button audioBtn;

    private string audioName;
    private ulong audioDelay;

    public void Init()
    {
        chatText.text = string.Empty;

        if(audioBtn != null)
        {
            audioBtn.gameObject.SetActive(false);
            // The listener is added here, so Init should run once per bubble or clicks would play
            // the voice repeatedly.
            audioBtn.onClick.AddListener(AudioBtnClick);
        }
    }

    private void AudioBtnClick()
    {
        // Hands the stored voice name and delay back to the phone chat, which plays it without
        // advancing the story.
        MyGirl.sceneMgr.ykq.ui.phone.chat.PlayChatAudio(audioName, audioDelay);
    }

    public void SetData(string _text, string _audioName, ulong _audioDelay)
    {
        chatText.text = _text;

        audioName = _audioName;
        audioDelay = _audioDelay;
        if(audioBtn != null && string.IsNullOrEmpty(audioName) == false)
        {
            audioBtn.gameObject.SetActive(true);
        }
    }

    public int GetTextLineMax()
    {
        // Estimates characters per line as text width over font size, truncated; width 300 at size
        // 24 gives 12.
        return (int)chatText.rectTransform.rect.width / chatText.fontSize;
    }

    public void SetLine(int _line)
    {
        // Multiplies the current one-line height by the line count, so it should be called once.
        // For example, 3 lines of 30 give text height 90 and a background of 130.
        float y = _line * chatText.rectTransform.rect.height;
        chatText.rectTransform.sizeDelta = new Vector2(chatText.rectTransform.rect.width, y);
        img.rectTransform.sizeDelta = new Vector2(img.rectTransform.rect.width, chatText.rectTransform.rect.height + 40f);
    }

    public float GetHeight()
    {
        return img.rectTransform.rect.height;
    }
}

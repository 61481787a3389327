/*
 * Shows one chat bubble as either text or a voice clip. SetData picks TEXT when the text is
 * non-empty, otherwise AUDIO when an audio name is given, and stays NULL when both are empty. For
 * text it estimates the row count from the box width and font size, then grows the text and bubble
 * heights to fit. Clicking an audio bubble passes its name to the message screen's audio player.
 * GetHeight reports the taller of the bubble and the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessageChatItem : MonoBehaviour {
    public Image itemImg;
    public Button itemBtn;    
    public RawImage icon;
    public Text contentText;

    enum ItemType
    {
        NULL,
        TEXT,
        AUDIO
    }

    ItemType itemType;
    string audioName;

    public void Init()
    {
        if (itemBtn != null)
        {
            itemBtn.onClick.AddListener(ItemBtnClick);
        }

        if (contentText != null)
        {
            contentText.text = string.Empty;
        }

        // A fresh item is neither text nor audio, so clicks do nothing until SetData sets a type.
        this.itemType = ItemType.NULL;
        audioName = string.Empty;
    }

    void ItemBtnClick()
    {
        if(itemType == ItemType.AUDIO)
        {
            if (string.IsNullOrEmpty(audioName) == false)
            {
                MyGirl.sceneMgr.yj.ui.message.audio.PlayAudio(audioName);
            }
        }
    }

    public void SetData(string _context, string _audio)
    {
        if (string.IsNullOrEmpty(_context) == false)
        {
            itemType = ItemType.TEXT;
            if (contentText != null)
            {
                contentText.text = _context;
                // Each character is taken as fontSize wide. Example: width 300 and font 30 give 10
                // per row, so 25 characters make 2 full rows plus 1 for the remainder, 3 rows.
                int rowFontCount = (int)contentText.rectTransform.rect.width / contentText.fontSize;
                int rowCount = _context.Length / rowFontCount;
                if (_context.Length % rowFontCount > 0)
                {
                    rowCount += 1;
                }
                
                // The current text height counts as one row, so this expects SetData once on a
                // freshly set up item; the example above gives three times the starting height.
                float height = rowCount * contentText.rectTransform.rect.height;
                contentText.rectTransform.sizeDelta = new Vector2(contentText.rectTransform.rect.width, height);
                // The bubble's height follows the resized text height; its width is kept.
                itemImg.rectTransform.sizeDelta = new Vector2(itemImg.rectTransform.rect.width, contentText.rectTransform.rect.height);
            }
        }
        else if (string.IsNullOrEmpty(_audio) == false)
        {
            itemType = ItemType.AUDIO;
            audioName = _audio;
        }

    }

    public void SetIcon(Texture _texture)
    {
        if (icon != null)
        {
            icon.texture = _texture;
        }
    }

    public float GetHeight()
    {
        // The taller of bubble and icon is returned; with no icon only the bubble counts.
        if(icon != null)
        {
            if(itemImg.rectTransform.rect.height < icon.rectTransform.rect.height)
            {
                return icon.rectTransform.rect.height;
            }
            else
            {
                return itemImg.rectTransform.rect.height;
            }
        }
        else
        {
            return itemImg.rectTransform.rect.height;
        }
    }

    public float GetIconWidth()
    {
        if (icon != null)
        {
            return icon.rectTransform.rect.width;
        }
        else
        {
            // Returns 0 when there is no icon.
            return 0f;
        }
    }
}

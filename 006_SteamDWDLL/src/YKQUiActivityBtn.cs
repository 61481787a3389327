/*
 * Shows one activity as a clickable button. SetData stores the item and sets localized text from
 * its descID. A click plays the button sound and forwards to the panel's SelectBtn. Select and
 * UnSelect swap the background sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiActivityBtn : MonoBehaviour
{
    public Image btnImg;
    public Text btnText;
    public Button btn;
    public Sprite selectSprite;
    public Sprite unSelectSprite;
    private YKQDataActivityItem activityData;

    public void Init()
    {
        btnText.text = string.Empty;
        btn.onClick.AddListener(BtnClick);
        UnSelect();
    }

    private void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.activity.SelectBtn(this);
    }

    public void UpdateUi()
    {

    }

    public void SetData(YKQDataActivityItem _data)
    {
        // A null item keeps the previous data and text.
        if (_data != null)
        {
            activityData = _data;
            btnText.text = MyGirl.language.ykq.Activity(activityData.descID);
        }
    }

    public void UnSelect()
    {
        btnImg.sprite = unSelectSprite;
    }

    public void Select()
    {
        btnImg.sprite = selectSprite;
    }

    public YKQDataActivityItem GetActivityData()
    {
        return activityData;
    }

    /// <summary>
    /// Re-reads the item by ID from the activity data, so a texture saved after a load reaches this
    /// button.
    /// </summary>
    public void UpdateData()
    {
        if (activityData != null)
        {
            activityData = MyGirl.sceneMgr.ykq.data.activity.GetActivity(activityData.ID);
        }
    }

    public float GetBtnWidth()
    {
        return btnImg.rectTransform.rect.width;
    }

    /// <summary>
    /// Height of the background image rect, used by the panel as the row step.
    /// </summary>
    public float GetBtnHeight()
    {
        return btnImg.rectTransform.rect.height;
    }

}

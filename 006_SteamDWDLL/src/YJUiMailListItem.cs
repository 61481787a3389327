/*
 * Shows one row of the mail list with the mail's title. The row switches to the read sprite and
 * icon once the store reports READ or PICK for the mail's ID. It also holds a local select toggle
 * that the mail panel reads when deleting selected mail. Init must come before SetData, which
 * stores the mail, sets the title and calls UpdateUi. Clicking the row opens the panel's read page
 * and loads this mail into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMailListItem : MonoBehaviour {
    public Sprite readSprite;

    public Image bgImg;
    public Button itemBtn;
    public Text titleText;
    public Image readIcon;
    public Image selectIcon;
    public Button selectBtn;

    private YJDataMailItem mailData;
    /// <summary>
    /// Local to this row and never saved to mail data, so rebuilding the list resets it to false.
    /// </summary>
    private bool isSelect;

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);
        selectBtn.onClick.AddListener(SelectBtnClick);

        titleText.text = string.Empty;
        readIcon.gameObject.SetActive(false);
        selectIcon.gameObject.SetActive(false);

        isSelect = false;
    }

    void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (mailData != null)
        {
            // Open must come before SetData, because Open clears the page and would wipe the data
            // if run after it.
            MyGirl.sceneMgr.yj.ui.mail.readPage.Open();
            MyGirl.sceneMgr.yj.ui.mail.readPage.SetData(mailData);
        }
    }

    void SelectBtnClick()
    {
        if (isSelect == false)
        {
            isSelect = true;
        }
        else
        {
            isSelect = false;
        }

        selectIcon.gameObject.SetActive(isSelect);
    }

    public void UpdateUi()
    {
        if (mailData != null)
        {
            // State is looked up by ID each time rather than read from mailData, so UpdateState
            // can refresh it later.
            sbyte state = MyGirl.sceneMgr.yj.data.mail.GetMailState(mailData.ID);
            if (state == (sbyte)YJDataMail.MailState.PICK)
            {

                bgImg.sprite = readSprite;
                readIcon.gameObject.SetActive(true);
            }
            else if (state == (sbyte)YJDataMail.MailState.READ)
            {
                bgImg.sprite = readSprite;
                readIcon.gameObject.SetActive(true);
            }
            else if (state == (sbyte)YJDataMail.MailState.NEW)
            {
                readIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            titleText.text = string.Empty;
            readIcon.gameObject.SetActive(false);
        }
    }

    public void SetData(YJDataMailItem _mailData)
    {
        mailData = _mailData;

        if (mailData != null)
        {
            titleText.text = mailData.title;
        }

        UpdateUi();
    }

    public float GetWidth()
    {
        return bgImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return bgImg.rectTransform.rect.height;
    }

    public bool IsSelect()
    {
        return isSelect;
    }

    public int GetMailID()
    {
        if (mailData != null)
        {
            return mailData.ID;
        }

        // Returns 0 when no mail is set, the same value the read page uses for no mail.
        return 0;
    }
}

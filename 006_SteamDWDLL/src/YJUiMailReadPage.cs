/*
 * Shows a single mail in detail. SetData fills the title and shows attachments in the reusable
 * slot widgets, up to the slot count. It shows the collect button only while the mail's state is
 * below PICK, then sends a ReadMail command. The body text comes later through ReadMailComplete,
 * which applies it only if the page is still open on the same ID. Open, Close and SetData each run
 * Clear first, resetting the texts, hiding the button and slots, and setting mailID to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiMailReadPage : MonoBehaviour {
    public Button closeBtn;
    public Button getBtn;

    public Text titleText;
    public Text descText;
    public List<YJUiBagItem> equipList;

    /// <summary>
    /// ID of the mail on display; 0 after Clear.
    /// </summary>
    int mailID;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        getBtn.onClick.AddListener(GetBtnClick);

        if (equipList != null)
        {
            for (int i=0;i<equipList.Count;i++)
            {
                equipList[i].Init();
            }
        }

        // Starts hidden and cleared.
        Close();
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    void GetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        sbyte mailState = MyGirl.sceneMgr.yj.data.mail.GetMailState(mailID);
        // Collect is sent only below PICK; the page closes either way.
        if (mailState < (sbyte)YJDataMail.MailState.PICK)
        {
            List<int> idList = new List<int>();
            idList.Add(mailID);
            MyGirl.commandMgr.yj.GetMail(idList);
        }

        Close();
    }

    public void Clear()
    {
        titleText.text = string.Empty;
        descText.text = string.Empty;
        getBtn.gameObject.SetActive(false);
        if (equipList != null)
        {
            for (int i=0;i<equipList.Count;i++)
            {
                equipList[i].Clear();
                equipList[i].gameObject.SetActive(false);
            }
        }
        mailID = 0;
    }

    public void Open()
    {
        Clear();

        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }

    public void SetData(YJDataMailItem _data)
    {
        Clear();

        if (_data != null)
        {
            mailID = _data.ID;
            titleText.text = _data.title;

            if (_data.equip != null && _data.equip.Count > 0)
            {
                int index = 0;
                // Attachments fill slots in order and any beyond the slot count are skipped.
                // Example: 5 attachments and 3 slots show the first 3.
                for (int i=0;i<_data.equip.Count;i++)
                {
                    if (index < equipList.Count)
                    {
                        // Each attachment is copied into a new bag item so the slot widget can
                        // show its equip ID and count.
                        YJDataBagItem item = new YJDataBagItem();
                        item.equipID = _data.equip[i].equipID;
                        item.count = _data.equip[i].equipCount;
                        equipList[index].SetData(item);
                        equipList[index].gameObject.SetActive(true);
                        index++;
                    }
                }
            }

            // State is read before ReadMail is sent, so the button reflects the state from before
            // this read.
            sbyte mailState = MyGirl.sceneMgr.yj.data.mail.GetMailState(mailID);
            if (mailState < (sbyte)YJDataMail.MailState.PICK)
            {
                getBtn.gameObject.SetActive(true);
            }
            else
            {
                getBtn.gameObject.SetActive(false);
            }

            MyGirl.commandMgr.yj.ReadMail(mailID);
        }
    }

    public void ReadMailComplete(int _ID, string _desc)
    {
        // Drops replies for another mail or for a closed page; Close both zeroes mailID and
        // deactivates the object.
        if (mailID == _ID && gameObject.activeSelf == true)
        {
            descText.text = _desc;
        }
    }
}

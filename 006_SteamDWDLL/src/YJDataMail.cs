/*
 * Keeps the mailbox as a list of YJDataMailItem built from server MailHead records, each with an
 * ID, title, sbyte state and attached item ID and count pairs. SaveMail replaces the list and
 * stores the server's new-mail count. AddMail appends one mail, DelMail removes mails by ID, and
 * GetMail marks mails as collected. Reads scan the list linearly, and GetMailList returns the live
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
public class YJDataMail
{
    // 邮件状态，值同 YJDataMailDef.STATE_* (MailHead.status)
    public enum MailState
    {
        NEW = 0,
        READ = 1,
        PICK = 2,
    }

    /// <summary>
    /// Set from SaveMail's second argument and reset by Clear; IsHaveNewMail works from item
    /// states, not from this value.
    /// </summary>
    private short newMailNum;

    private List<YJDataMailItem> itemList = new List<YJDataMailItem>();

    public YJDataMail() { }

    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        newMailNum = 0;

        itemList.Clear();
    }
    #region 邮件
    //保存邮件
    public void SaveMail(TalsaTo.MailHead[] _data, short _newMail)
    {
        // Clear runs first, so a null array leaves an empty mailbox with only the new-mail count
        // set.
        Clear();
        newMailNum = _newMail;
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataMailItem item = new YJDataMailItem();
                item.ID = _data[i].mailId;
                item.state = _data[i].status;
                item.title = _data[i].title;

                // The attachment list is always created, even when a mail has no attachments, so
                // readers can loop over it without a null check.
                item.equip = new List<YJDataMailItemEquip>();
                if (_data[i].itemList != null && _data[i].itemList.Length > 0)
                {
                    for (int j = 0; j < _data[i].itemList.Length; j++)
                    {
                        YJDataMailItemEquip itemEquip = new YJDataMailItemEquip();
                        itemEquip.equipID = _data[i].itemList[j].itemid;
                        itemEquip.equipCount = _data[i].itemList[j].itemcount;
                        item.equip.Add(itemEquip);
                    }
                }

                itemList.Add(item);
            }
        }
    }

    //增加邮件
    public void AddMail(TalsaTo.MailHead _data)
    {
        // Appends without checking for an existing ID, so the same mail added twice appears twice.
        if (_data != null)
        {
            YJDataMailItem item = new YJDataMailItem();
            item.ID = _data.mailId;
            item.state = _data.status;
            item.title = _data.title;

            item.equip = new List<YJDataMailItemEquip>();
            if (_data.itemList != null && _data.itemList.Length > 0)
            {
                for (int j = 0; j < _data.itemList.Length; j++)
                {
                    YJDataMailItemEquip itemEquip = new YJDataMailItemEquip();
                    itemEquip.equipID = _data.itemList[j].itemid;
                    itemEquip.equipCount = _data.itemList[j].itemcount;
                    item.equip.Add(itemEquip);
                }
            }

            itemList.Add(item);
        }
    }

    //删除邮件
    public void DelMail(int[] _mailIDList)
    {
        if (_mailIDList != null && _mailIDList.Length > 0)
        {
            for (int i = 0; i < _mailIDList.Length; i++)
            {
                // Removes only the first mail with each ID, and the break stops the inner loop
                // from reading shifted indexes. IDs not held are ignored.
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (itemList[j].ID == _mailIDList[i])
                    {
                        itemList.RemoveAt(j);
                        break;
                    }
                }
            }
        }
    }

    //领取邮件
    public void GetMail(int[] _mailIDList)
    {
        if (_mailIDList != null && _mailIDList.Length > 0)
        {
            for (int i = 0; i < _mailIDList.Length; i++)
            {
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (itemList[j].ID == _mailIDList[i])
                    {
                        // Sets state 2 on the first match and, unlike DelMail, keeps the mail in
                        // the list.
                        itemList[j].state = YJDataMailDef.STATE_GET;
                        break;
                    }
                }
            }
        }
    }

    public List<YJDataMailItem> GetMailList()
    {
        return itemList;
    }

    public sbyte GetMailState(int _ID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                return itemList[i].state;
            }
        }
        // Returns 0 for an unknown ID, which equals STATE_NEW, so a missing mail reads as new.
        return 0;
    }

    public bool IsHaveNewMail()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].state == YJDataMailDef.STATE_NEW)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

}

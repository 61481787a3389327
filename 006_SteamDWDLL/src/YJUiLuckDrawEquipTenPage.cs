/*
 * Ten-result equipment draw page. Init wires the close, repeat and OK buttons and initialises
 * every slot item, and SetData fills the slots in order. Open and Close close every slot, so slots
 * from an earlier draw never show.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class YJUiLuckDrawEquipTenPage : MonoBehaviour
{
    #region ui

    public Button closeBtn = null;
    public Button tenBtn = null;
    public Button okBtn = null;

    /// <summary>
    /// Slot items in display order; when this is null the page has no slots.
    /// </summary>
    public List<YJUiLuckDrawEquipTenPageItem> itemList = null;

    #endregion

    #region Init

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        tenBtn.onClick.AddListener(TenBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Init();
            }
        }
        Close();
    }

    #endregion

    #region btnClick

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    private void TenBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Sends another 10-draw request without closing this page.
        MyGirl.commandMgr.yj.LuckdrawEquip(10);
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    #endregion

    #region public Fun

    public void Clear()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Close();
            }
        }
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void SetData(TalsaTo.RewardItem[] _data)
    {
        if (_data != null && _data.Length > 0)
        {
            if (itemList != null && itemList.Count > 0)
            {
                int _index = 0;
                // Rewards map to slots one to one, and the loop stops when either runs out.
                // Example: 12 rewards and 10 slots show 10; 3 rewards leave the other 7 slots
                // closed as Open left them.
                for (int i = 0; i < _data.Length; i++)
                {
                    if (_index >= itemList.Count) break;

                    itemList[_index].Open();
                    itemList[_index].SetData(_data[i]);
                    _index++;
                }
            }
        }
    }

    #endregion
}

/*
 * One character entry, used both as a picker cell and as a chapter slot. It shows a card, three
 * stats at the character's current level and an optional select button. Open and Close clear the
 * ID, stats and button, so SetData must follow Open. Both the button and the card report to
 * selectBtnClickFun, and UpdateUi picks the button sprite by looking for this ID in selectPage's
 * pick list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterSelectItem : MonoBehaviour
{
    public delegate void SelecFun(YJUiChapterSelectItem _item);
    /// <summary>
    /// Called with this item when the select button or the card is clicked; when it is null, clicks
    /// do nothing here.
    /// </summary>
    public SelecFun selectBtnClickFun;
    public Sprite notSelectSprite;
    public Sprite selectSprite;
    public YJUiCard card;
    public Button selectBtn;
    public Text actingText;
    public Text actingTitleText;
    public Text talentText;
    public Text talentTitleText;
    public Text exertText;
    public Text exertTitleText;

    private int characterID = 0;
    private bool isShowSelectBtn = false;

    public void Init()
    {
        actingTitleText.text= "才藝：";
        talentTitleText.text = "演藝：";
        exertTitleText.text = "臨場發揮：";

        selectBtn.onClick.AddListener(SelectBtnClick);
        card.Init();
        card.clickFun = CardClick;
        Close();
    }

    void SelectBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (selectBtnClickFun != null)
        {
            selectBtnClickFun.Invoke(this);
        }
    }

    /// <summary>
    /// Card clicks reuse the select callback, but only the select button plays the button sound.
    /// </summary>
    void CardClick(YJUiCard _card)
    {
        if (selectBtnClickFun != null)
        {
            selectBtnClickFun.Invoke(this);
        }
    }

    public void Clear()
    {
        selectBtn.gameObject.SetActive(false);
        actingText.text = string.Empty;
        talentText.text = string.Empty;
        exertText.text = string.Empty;
        characterID = 0;
        // isShowSelectBtn returns to true here, so Select, Unselect and UpdateUi show the button
        // until SetData says otherwise.
        isShowSelectBtn = true;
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

    /// <summary>
    /// Select and Unselect set the sprite directly without checking the pick list, whereas UpdateUi
    /// works the sprite out from that list.
    /// </summary>
    public void Select()
    {
        if(isShowSelectBtn)
        {
            selectBtn.gameObject.SetActive(true);
            Image selectImage = selectBtn.GetComponent<Image>();
            selectImage.sprite = selectSprite;
        }
        else
        {
            selectBtn.gameObject.SetActive(false);
        }
    }

    public void Unselect()
    {
        if (isShowSelectBtn)
        {
            selectBtn.gameObject.SetActive(true);
            Image selectImage = selectBtn.GetComponent<Image>();
            selectImage.sprite = notSelectSprite;
        }
        else
        {
            selectBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the item as selected when its ID appears in selectPage's list; with a null list the
    /// button is shown but its sprite is left unchanged.
    /// </summary>
    public void UpdateUi()
    {
        if(isShowSelectBtn)
        {
            selectBtn.gameObject.SetActive(true);
            List<int> idList = MyGirl.sceneMgr.yj.ui.chapter.selectPage.GetSelectCharacterIDList();
            if(idList != null)
            {
                bool isSelected = false;
                for(int i = 0; i < idList.Count; ++i)
                {
                    if(idList[i] == characterID)
                    {
                        isSelected = true;
                        break;
                    }
                }
                Image selectImage = selectBtn.GetComponent<Image>();
                if (!isSelected)
                {
                    selectImage.sprite = notSelectSprite;
                }
                else
                {
                    selectImage.sprite = selectSprite;
                }
            }
        }
        else
        {
            selectBtn.gameObject.SetActive(false);
        }
    }

    public void SetData(int _characterID,bool _isShowSelectBtn)
    {
        characterID = _characterID;
        isShowSelectBtn = _isShowSelectBtn;
        // The card is loaded even when config or character data is missing; in that case the else
        // branch hides the button and blanks the stats.
        card.SetData(characterID,true,true,false,false,true,true);
        ConfigDefYJ.YJCharacter baseData = MyGirl.configMgr.yj.GetCharacter(characterID);
        YJDataCharacterItem data = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (baseData != null && data != null)
        {
            if(isShowSelectBtn)
            {
                selectBtn.gameObject.SetActive(true);
            }
            else
            {
                selectBtn.gameObject.SetActive(false);
            }
            // Stats come from the levelUplist entry whose level equals the character's level; with
            // no match the texts keep their earlier values, which are empty after Open.
            for (int i = 0; i < baseData.levelUplist.Count; ++i)
            {
                if (baseData.levelUplist[i].level == data.level)
                {
                    actingText.text = baseData.levelUplist[i].acting.ToString();
                    talentText.text = baseData.levelUplist[i].talent.ToString();
                    exertText.text = baseData.levelUplist[i].exert.ToString();
                    break;
                }
            }
            // Runs last, so the sprite reflects the current picks once isShowSelectBtn has been
            // set.
            UpdateUi();
        }
        else
        {
            selectBtn.gameObject.SetActive(false);
            actingText.text = string.Empty;
            talentText.text = string.Empty;
            exertText.text = string.Empty;
        }
    }

    public float GetWidth()
    {
        return card.GetWidth() * card.transform.localScale.x;
    }

    public float GetHeight()
    {
        // Adds a fixed 152 below the scaled card height; the picker grid uses this value and
        // GetWidth for its layout.
        return card.GetHeight() * card.transform.localScale.y + 152;
    }

    public int GetCharacterID()
    {
        return characterID;
    }
}

/*
 * Shows one event card in the event list: name, duration text, remaining count, icon and as many
 * stat-change slots as the prefab provides. Init blanks every field and hides all stat slots.
 * SetData then stores the event data and fills the card from its config entry. Clicks go to the
 * page list's EventItemSelect, which calls back Select or UnSelect to toggle the highlight.
 * UpdateData later refreshes only the count from the data store.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YKQUiEventPageListItem : MonoBehaviour
{
    public RectTransform rectTransform;
    public RawImage itemImg;
    public Text nameText;
    public Text timeText;
    public Text countText;
    /// <summary>
    /// Paired slot lists: index i of descImgList goes with index i of descTextList. ShowDesc fills
    /// only up to the shorter list's length.
    /// </summary>
    public List<Image> descImgList;
    public List<Text> descTextList;
    public Image selectImg;
    public Button btn;

    /// <summary>
    /// Data object from the list that built this card. GetData hands it to the selection code, and
    /// UpdateData writes the new count into it.
    /// </summary>
    private YKQDataEventListData eventData;

    public void Init()
    {
        this.nameText.text = string.Empty;
        this.timeText.text = string.Empty;
        this.countText.text = string.Empty;

        if(this.descImgList != null)
        {
            for(int i=0;i < this.descImgList.Count; i++)
            {
                this.descImgList[i].gameObject.SetActive(false);
            }
        }

        if(this.descTextList != null)
        {
            for (int i=0;i < this.descTextList.Count; i++)
            {
                this.descTextList[i].text = string.Empty;
            }
        }

        this.selectImg.gameObject.SetActive(false);

        // Each Init call adds another listener. The list creates a new instance for each card and
        // calls Init on it once.
        this.btn.onClick.AddListener(this.Click);
    }

    public void UpdateUi()
    {

    }

    public void Select()
    {
        this.selectImg.gameObject.SetActive(true);
    }

    public void UnSelect()
    {
        this.selectImg.gameObject.SetActive(false);
    }

    private void Click()
    {
        // The selection state lives in the list, not in the card; the card only reports the click.
        MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.EventItemSelect(this);
    }

    public void SetData(YKQDataEventListData _data)
    {
        this.eventData = _data;

        // The texts and icon are set only when a config entry exists for the ID. Otherwise the
        // card keeps the blanks from Init while still holding the data.
        ConfigDefYKQ.YKQAffairInfo info = MyGirl.configMgr.ykq.GetEventInfo(_data.ID);
        if (info != null)
        {
            this.nameText.text = info.tile;
            // Duration number followed by a localized suffix from MyGirl.language.General.
            this.timeText.text = info.time.ToString() + MyGirl.language.General(26, null);
            this.countText.text = "x " + _data.count.ToString();

            if(this.descImgList != null && this.descTextList != null)
            {
                this.ShowDesc(info);
            }

            this.itemImg.texture = MyGirl.resourcesMgr.load.GetIconResources(info.icon);
        }
    }

    public YKQDataEventListData GetData()
    {
        return this.eventData;
    }

    public void UpdateData()
    {
        // Looks the event up again by ID. If it is no longer found, the card keeps its old count.
        YKQDataEventListData newData = MyGirl.sceneMgr.ykq.data.eventList.GetEvent(this.eventData.ID);
        if(newData != null)
        {
            this.eventData.count = newData.count;
            this.countText.text = "x " + newData.count.ToString();
        }
    }

    /// <summary>
    /// Fills slots in a fixed stat order and skips stats whose change is 0, so the used slots are
    /// packed from index 0. Example: addmoney 0, addheart 5 and addfavor -2 give slot 0 heart "5"
    /// and slot 1 favor "-2". Once every slot is used, later stats are dropped. Slots after the
    /// last used one keep the hidden state from Init, so Init must run before SetData.
    /// </summary>
    private void ShowDesc(ConfigDefYKQ.YKQAffairInfo _info)
    {
        int index = 0;
        if (_info.addmoney != 0 && index < this.descImgList.Count && index < this.descTextList.Count)
        {
            this.descImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
            this.descImgList[index].SetNativeSize();
            this.descImgList[index].gameObject.SetActive(true);

            this.descTextList[index].text = _info.addmoney.ToString();

            index++;
        }

        if (_info.addheart != 0 && index < this.descImgList.Count && index < this.descTextList.Count)
        {
            this.descImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
            this.descImgList[index].SetNativeSize();
            this.descImgList[index].gameObject.SetActive(true);
            this.descTextList[index].text = _info.addheart.ToString();

            index++;
        }

        if (_info.addhealth != 0 && index < this.descImgList.Count && index < this.descTextList.Count)
        {
            this.descImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
            this.descImgList[index].SetNativeSize();
            this.descImgList[index].gameObject.SetActive(true);
            this.descTextList[index].text = _info.addhealth.ToString();

            index++;
        }

        if (_info.addfavor != 0 && index < this.descImgList.Count && index < this.descTextList.Count)
        {
            this.descImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
            this.descImgList[index].SetNativeSize();
            this.descImgList[index].gameObject.SetActive(true);
            this.descTextList[index].text = _info.addfavor.ToString();

            index++;
        }

        if (_info.addtalent != 0 && index < this.descImgList.Count && index < this.descTextList.Count)
        {
            this.descImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
            this.descImgList[index].SetNativeSize();
            this.descImgList[index].gameObject.SetActive(true);
            this.descTextList[index].text = _info.addtalent.ToString();

            index++;
        }

        if (_info.addtheart != 0 && index < this.descImgList.Count && index < this.descTextList.Count)
        {
            this.descImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
            this.descImgList[index].SetNativeSize();
            this.descImgList[index].gameObject.SetActive(true);
            this.descTextList[index].text = _info.addtheart.ToString();

            index++;
        }

        if (_info.addcharm != 0 && index < this.descImgList.Count && index < this.descTextList.Count)
        {
            this.descImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
            this.descImgList[index].SetNativeSize();
            this.descImgList[index].gameObject.SetActive(true);
            this.descTextList[index].text = _info.addcharm.ToString();

            index++;
        }

        if (_info.addhot != 0 && index < this.descImgList.Count && index < this.descTextList.Count)
        {
            this.descImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
            this.descImgList[index].SetNativeSize();
            this.descImgList[index].gameObject.SetActive(true);
            this.descTextList[index].text = _info.addhot.ToString();

            index++;
        }
    }
}

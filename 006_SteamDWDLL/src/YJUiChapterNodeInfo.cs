/*
 * Popup describing one chapter node, opened by a normal map node with its id. It fills the popup
 * from the chapter config: an icon or "chapter - order" text, the main chapter's title image, the
 * description, label sprites and score texts. The enter button appears only when the player's
 * progress marks the node unlocked. Entering opens the select page for this node, then closes the
 * popup.
 */
using static ConfigDefYJ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterNodeInfo : MonoBehaviour
{
    public Button closeBtn;
    public Button enterBtn;
    public RawImage icon;
    public RawImage titleImg;
    public Text chapterText;
    public Text descText;
    public List<Image> labelList;
    public List<Text> scoreTextList;

    /// <summary>
    /// The node handed to the select page on enter; Clear resets it to 0.
    /// </summary>
    private int nodeID;

    #region Default

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        enterBtn.onClick.AddListener(EnterBtnClick);

        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Close();
    }

    private void EnterBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Open();
        // The select page is opened before its SetData receives the id, and this popup closes only
        // afterwards, because Close clears nodeID to 0.
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.SetData(nodeID);

        Close();
    }

    public void Clear()
    {
        enterBtn.gameObject.SetActive(false);
        icon.gameObject.SetActive(false);
        titleImg.gameObject.SetActive(false);
        chapterText.text = string.Empty;
        descText.text = string.Empty;
        if (labelList != null)
        {
            for (int i = 0; i < labelList.Count; i++)
            {
                labelList[i].gameObject.SetActive(false);
            }
        }
        if (scoreTextList != null)
        {
            for(int i = 0; i < scoreTextList.Count; i++)
            {
                scoreTextList[i].text = string.Empty;
            }
        }

        this.nodeID = 0;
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

    public void SetData(int _nodeID)
    {
        this.nodeID = _nodeID;

        YJChapter _chapter = MyGirl.configMgr.yj.GetChapter(_nodeID);

        YJDataChapterItem _data = MyGirl.sceneMgr.yj.data.chapter.GetChapterItem(this.nodeID);

        // The enter button needs both a progress record and unlock equal to 1; a missing record
        // leaves it hidden.
        if (_data != null)
        {
            if(_data.unlock == 1)
            {
                enterBtn.gameObject.SetActive(true);
            }
            else
            {
                enterBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            enterBtn.gameObject.SetActive(false);
        }

        if (_chapter != null)
        {
            // When the chapter icon is set, the icon is shown in place of the "chapter - order"
            // text, for example "3 - 5". The icon texture is loaded from the chapter icon.
            if(!string.IsNullOrEmpty(_chapter.chaptericon) && _chapter.chaptericon != "0")
            {
                icon.gameObject.SetActive(true);
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_chapter.chaptericon);
                chapterText.text = string.Empty;
            }
            else
            {
                icon.gameObject.SetActive(false);
                chapterText.text = _chapter.chapter.ToString() + " - " + _chapter.order.ToString();
            }

            // The title image comes from the main chapter config matching this node's chapter
            // number, not from the node itself.
            YJChapterMain _chapterMain = MyGirl.configMgr.yj.GetChapterMain(_chapter.chapter);
            if (_chapterMain != null)
            {
                titleImg.gameObject.SetActive(true);
                titleImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_chapterMain.chaptertitleicon);
            }
            else
            {
                titleImg.gameObject.SetActive(false);
            }


            descText.text = _chapter.des;
            if (labelList != null)
            {
                // Label types with no label config are skipped without using a slot, so the shown
                // labels fill the slots from the first. Labels past the slot count are dropped,
                // and unused slots stay hidden from Clear.
                int _index = 0;

                for (int i = 0; i < _chapter.labelTypeList.Count; i++)
                {
                    YJLabel _labelData = MyGirl.configMgr.yj.GetLabelByType(_chapter.labelTypeList[i]);
                    if (_labelData != null && _index < labelList.Count)
                    {
                        labelList[_index].gameObject.SetActive(true);
                        labelList[_index].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(_labelData.icon);

                        _index++;
                    }
                }
            }

            if (scoreTextList != null)
            {
                int _index = 0;
                // Each score goes into the text slot of the same index, so scores 100 and 200 fill
                // the first two texts.
                for (int i = 0; i < _chapter.scoreList.Count; i++)
                {
                    scoreTextList[_index].text = _chapter.scoreList[i].ToString();
                    _index++;
                }
            }
        }
    }


    #endregion
}

/*
 * Draws a map node as text. It appears only for chapters with no map icon, and then shows the
 * chapter number, the node order, a lock image and one heart per earned star from the player's
 * progress. Clicking it opens the node info popup for this node.
 */
using static ConfigDefYJ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterNodeNormal : MonoBehaviour
{
    public Sprite heartNormalSprite;
    public Sprite heartGetSprite;
    public Button nodeBtn;
    public Text chapterText;
    public Text nodeText;
    public Image lockImg;
    public List<Image> heartList;

    /// <summary>
    /// Id used for the config lookup, the progress lookup and the popup; Clear resets it to 0.
    /// </summary>
    private int nodeID;

    #region Default

    public void Init()
    {
        nodeBtn.onClick.AddListener(NodeBtnClick);

        if(heartList != null)
        {
            for (int i = 0; i < heartList.Count; i++)
            {
                heartList[i].sprite = heartNormalSprite;
            }
        }

        Close();
    }

    private void NodeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.Open();
        // SetData must follow Open, because Open's Clear would reset the popup's node id to 0.
        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.SetData(this.nodeID);
    }

    public void Clear()
    {
        chapterText.text = string.Empty;
        nodeText.text = string.Empty;

        lockImg.gameObject.SetActive(false);

        if (heartList != null)
        {
            for (int i = 0; i < heartList.Count; i++)
            {
                heartList[i].gameObject.SetActive(false);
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

    /// <summary>
    /// Same lock and heart rule as YJUiChapterNodeImg: unlock 1 hides the lock and star sets how
    /// many hearts are earned. Without a progress record, the lock shows and the hearts stay
    /// hidden.
    /// </summary>
    public void UpdateUi()
    {
        YJDataChapterItem _data = MyGirl.sceneMgr.yj.data.chapter.GetChapterItem(this.nodeID);
        if (_data != null)
        {
            if (_data.unlock == 1)
            {
                lockImg.gameObject.SetActive(false);
            }
            else
            {
                lockImg.gameObject.SetActive(true);
            }

            if(heartList != null)
            {
                for (int i = 0; i < heartList.Count; i++)
                {
                    heartList[i].gameObject.SetActive(true);

                    if (i < _data.star)
                    {
                        heartList[i].sprite = heartGetSprite;
                    }
                    else
                    {
                        heartList[i].sprite = heartNormalSprite;
                    }
                }
            }
        }
        else
        {
            lockImg.gameObject.SetActive(true);

            if(heartList != null)
            {
                for (int i = 0; i < heartList.Count; i++)
                {
                    heartList[i].sprite = heartNormalSprite;
                }
            }
        }
    }

    public void SetData(int _nodeID)
    {
        this.nodeID = _nodeID;

        YJChapter _chapter = MyGirl.configMgr.yj.GetChapter(this.nodeID);
        // Shown only when the map icon is empty or "0"; chapter 3, order 5 shows "3" and "5".
        // Otherwise Close resets nodeID to 0 before UpdateUi runs.
        if(_chapter != null && (string.IsNullOrEmpty(_chapter.mapicon) || _chapter.mapicon == "0"))
        {
            this.gameObject.SetActive(true);
            chapterText.text = _chapter.chapter.ToString();
            nodeText.text = _chapter.order.ToString();
        }
        else
        {
            Close();
        }

        UpdateUi();
    }

    /// <summary>
    /// Returns 0 after Clear or Close, and the id given to SetData otherwise.
    /// </summary>
    public int GetNodeID()
    {
        return this.nodeID;
    }


    #endregion
}

/*
 * Draws a map node that uses an image. It appears only for chapters whose config has a map icon,
 * and then shows the icon, a lock image and one heart per earned star from the player's chapter
 * progress. Clicking it only plays the button sound.
 */
using static ConfigDefYJ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterNodeImg : MonoBehaviour
{
    public Sprite heartNormalSprite;
    public Sprite heartGetSprite;
    public RawImage icon;
    public Button nodeBtn;
    public Image lockImg;
    public List<Image> heartList;

    /// <summary>
    /// Node id looked up in both the chapter config and the progress data; Clear resets it to 0.
    /// </summary>
    private int nodeID;

    #region Default

    public void Init()
    {
        nodeBtn.onClick.AddListener(NodeBtnClick);

        if (heartList != null)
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
    }

    public void Clear()
    {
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
    /// With a progress record, unlock 1 hides the lock, all hearts are shown, and the first
    /// star-count hearts are earned; star 2 with 3 hearts earns two. Without a record, the lock
    /// shows and the hearts get the normal sprite but stay hidden, as Clear left them.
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

            if (heartList != null)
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

            if (heartList != null)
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
        // Shown only when the map icon is neither empty nor "0", the opposite of
        // YJUiChapterNodeNormal's test, so for an existing chapter exactly one node of each pair
        // is shown. Close resets nodeID to 0, so the following UpdateUi looks up id 0.
        if(_chapter != null && !string.IsNullOrEmpty(_chapter.mapicon) && _chapter.mapicon != "0")
        {
            this.gameObject.SetActive(true);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_chapter.mapicon);
        }
        else
        {
            Close();
        }

        UpdateUi();
    }


    #endregion
}

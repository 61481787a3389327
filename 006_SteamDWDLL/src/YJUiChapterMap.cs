/*
 * Shows the node map for one main chapter through two parallel lists, normal nodes and image
 * nodes. SetData stores the chapter and gives each node id from the chapter config to both lists
 * at the same index. Each node then shows or closes itself depending on whether that chapter has a
 * map icon. UpdateUi then refreshes every node's lock and heart state.
 */
using System.Collections.Generic;
using UnityEngine;
using static ConfigDefYJ;

public class YJUiChapterMap : MonoBehaviour
{
    public List<YJUiChapterNodeNormal> normaNodelList;
    public List<YJUiChapterNodeImg> imgNodeList;

    /// <summary>
    /// Init and Clear set this to 0; YJUiChapterIndex reads it through GetChapter for the heart
    /// count.
    /// </summary>
    private int chapter;           // 主线章节编号

    #region Default

    public void Init()
    {
        if (normaNodelList != null)
        {
            for (int i = 0; i < normaNodelList.Count; i++)
            {
                normaNodelList[i].Init();
            }
        }

        if(imgNodeList != null)
        {
            for (int i = 0; i < imgNodeList.Count; i++)
            {
                imgNodeList[i].Init();
            }
        }


        this.chapter = 0;
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        if (normaNodelList != null)
        {
            for (int i = 0; i < normaNodelList.Count; i++)
            {
                normaNodelList[i].Close();
            }
        }

        if (imgNodeList != null)
        {
            for (int i = 0; i < imgNodeList.Count; i++)
            {
                imgNodeList[i].Close();
            }
        }

        this.chapter = 0;
    }

    public void UpdateUi()
    {
        if (normaNodelList != null)
        {
            for (int i = 0; i < normaNodelList.Count; i++)
            {
                normaNodelList[i].UpdateUi();
            }
        }

        if(imgNodeList != null)
        {
            for (int i = 0; i < imgNodeList.Count; i++)
            {
                imgNodeList[i].UpdateUi();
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

    public void SetData(int _chapter)
    {
        this.chapter = _chapter;

        // Node data is set only when both lists have equal length. Otherwise the chapter is still
        // stored and UpdateUi still runs over the lists. Nodes beyond the list length are dropped.
        if (normaNodelList != null && imgNodeList != null && normaNodelList.Count == imgNodeList.Count)
        {
            YJChapterMain _chapterMain = MyGirl.configMgr.yj.GetChapterMain(this.chapter);
            if (_chapterMain != null)
            {
                int _index = 0;

                if (_chapterMain.nodeList != null)
                {
                    for (int i = 0; i < _chapterMain.nodeList.Count; i++)
                    {
                        if(_index < normaNodelList.Count && _index < imgNodeList.Count)
                        {
                            normaNodelList[_index].SetData(_chapterMain.nodeList[i]);
                            imgNodeList[_index].SetData(_chapterMain.nodeList[i]);

                            _index++;
                        }
                    }
                }
            }
        }

        UpdateUi();
    }

    public int GetChapter()
    {
        return this.chapter;
    }


    #endregion
}

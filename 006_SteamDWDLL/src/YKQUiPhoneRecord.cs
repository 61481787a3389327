/*
 * Shows the list of saved phone conversations. Show turns off two index-screen button effects,
 * clears and rebuilds the list, then activates the panel; the back button reverses this and
 * re-runs the live and guide checks. Init captures the content size and position that Clear
 * restores, wires the back button and starts hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiPhoneRecord : MonoBehaviour
{
    public Button backBtn;
    public ScrollRect recordList;

    private List<YKQUiRecordBtn> recordBtnList = new List<YKQUiRecordBtn>();
    private float listContentWidth;
    private float listContentHeight;
    private Vector3 listPos;

    public void Init()
    {
        listContentWidth = recordList.content.rect.width;
        listContentHeight = recordList.content.rect.height;
        listPos = recordList.content.transform.localPosition;

        backBtn.onClick.AddListener(BackBtnClick);

        Hide();
    }

    public void Run(float _time)
    {
    }

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        Clear();
        CreateList();
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// DestroyImmediate frees the old buttons in the same frame, so CreateList can rebuild straight
    /// after inside Show.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < recordBtnList.Count; i++)
        {
            GameObject.DestroyImmediate(recordBtnList[i].gameObject);
        }
        recordBtnList.Clear();

        recordList.content.transform.localPosition = listPos;
        recordList.content.sizeDelta = new Vector2(listContentWidth, listContentHeight);
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Hide();

        // Runs after Hide, so these checks see the record panel already closed.
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    private void CreateList()
    {
        // This local list shadows the recordList ScrollRect field, which is reached through this.
        // below.
        List<YKQDataPhoneRecord> recordList = MyGirl.sceneMgr.ykq.data.phone.GetRecordList();
        if (recordList != null && MyGirl.sceneMgr.ykq.resources.recordBtn != null && recordList.Count > 0)
        {
            // Each button is centred horizontally: x is half the content width, less half the
            // button width. A content width of 800 with 600-wide buttons gives x 100.
            float x = this.recordList.content.rect.width / 2;
            float y = 0;
            float h = 0;
            for (int i = 0; i < recordList.Count; i++)
            {
                GameObject btnObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.recordBtn, this.recordList.content.transform);
                btnObj.transform.localScale = Vector3.one;
                YKQUiRecordBtn btn = btnObj.GetComponent<YKQUiRecordBtn>();
                btn.Init();
                // Records are numbered from 1 in the order the data returns them.
                btn.SetPhoneData(recordList[i], i + 1);
                recordBtnList.Add(btn);
                btnObj.transform.localPosition = new Vector3(x - btn.btnImg.rectTransform.rect.width / 2, y, 0);
                y -= btn.btnImg.rectTransform.rect.height;
                h += btn.btnImg.rectTransform.rect.height;
                // Once the stacked height passes the content height, the content is resized to the
                // total so the list can scroll.
                if (h > this.recordList.content.rect.height)
                {
                    this.recordList.content.sizeDelta = new Vector2(listContentWidth, h);
                }
            }
        }
        else
        {
            // With no records, or no button prefab, a tip is shown instead, and Show still opens
            // the empty panel.
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.PhoneWeiXinRecord(1, null), true);
        }
    }
}

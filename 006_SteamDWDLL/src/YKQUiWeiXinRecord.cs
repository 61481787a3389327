/*
 * Lists the WeiXin records as a scrolling column of buttons. Init records the content's original
 * size and position. Each Show clears old buttons, restores those values and rebuilds the list
 * from the weiXin data before activating. Back hides the list and refreshes the other screens and
 * menu effects.
 */
using GameDWDLL;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiWeiXinRecord : MonoBehaviour
{
    public Button backBtn;
    public ScrollRect recordList;

    /// <summary>
    /// The original content size and position from Init, restored by every Clear.
    /// </summary>
    private float listContentWidth;
    private float listContentHeight;
    private Vector3 listPos;
    private List<YKQUiRecordBtn> recordBtnList = new List<YKQUiRecordBtn>();

    public void Init() {
        listContentWidth = recordList.content.rect.width;
        listContentHeight = recordList.content.rect.height;
        listPos = recordList.content.transform.localPosition;

        backBtn.onClick.AddListener(BackBtnClick);

        Hide();
    }

    public void Run(float _time)
    {

    }

    public void Show() {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        Clear();
        CreateList();
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void Clear() {
        for (int n = 0; n < recordBtnList.Count; n++) {
            // DestroyImmediate removes the buttons at once, since Show rebuilds the list right
            // after.
            GameObject.DestroyImmediate(recordBtnList[n].gameObject);
        }
        recordBtnList.Clear();

        recordList.content.transform.localPosition = listPos;
        recordList.content.sizeDelta = new Vector2(listContentWidth, listContentHeight);
    }

    void BackBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Hide();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect();
    }

    void CreateList() {
        List<YKQDataWeiXinRecord> list = MyGirl.sceneMgr.ykq.data.weiXin.GetRecordList();
        // A null or empty list, or a missing button prefab, shows a localized tip instead of a
        // list.
        if (list != null && MyGirl.sceneMgr.ykq.resources.recordBtn != null && list.Count > 0) {
            float recordListWidthHalf = recordList.content.rect.width / 2f;
            float y = 0f;
            float contentHeight = 0f;
            for (int n = 0; n < list.Count; n++) {
                GameObject recordObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.recordBtn, recordList.content.transform);
                recordObj.transform.localScale = Vector3.one;
                YKQUiRecordBtn recordUi = recordObj.GetComponent<YKQUiRecordBtn>();
                recordUi.Init();
                // Records are numbered from 1 in list order.
                recordUi.SetWeiXinData(list[n], n + 1);
                recordBtnList.Add(recordUi);

                // x is half the content width minus half the button width, e.g. 600 and 500 give
                // 50. Each button sits one button height below the previous one, starting at y 0.
                recordObj.transform.localPosition = new Vector3(recordListWidthHalf - recordUi.btnImg.rectTransform.rect.width / 2f, y, 0);
                y -= recordUi.btnImg.rectTransform.rect.height;
                contentHeight += recordUi.btnImg.rectTransform.rect.height;
                // The content only grows once the stacked height exceeds its current height, e.g.
                // five 100-high buttons in 400-high content make it 500 high.
                if (contentHeight > recordList.content.rect.height) {
                    recordList.content.sizeDelta = new Vector2(listContentWidth, contentHeight);

                }
            }
        } else {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.PhoneWeiXinRecord(2));
        }

    }
}

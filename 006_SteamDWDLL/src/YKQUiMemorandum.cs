/*
 * Drives a memorandum panel that pages through task entries of one of two categories, work or
 * love. For the selected entry it shows the title, description, progress, a status badge and the
 * reward items, and it lets the player claim a finished entry's reward. Init wires the buttons and
 * hides the panel, and Show opens it on the work tab through JobBtnClick. The tab and paging
 * handlers share memorandumData, showIndex and selectType. Each handler resets or moves the index,
 * fetches the entry for that type and index from the memorandum data, then calls Clear followed by
 * UpdateUi. A claim opens a roleCopy snapshot (CopyData, StartData) before sending the command,
 * and GetPrize ends and clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using static ConfigDefYKQ;

public class YKQUiMemorandum : MonoBehaviour
{
    public Text prizeTitleText;
    public Image jobBtnImg;
    public Image loveBtnImg;
    public Image jobBtnBgImg;
    public Image loveBtnBgImg;
    public Text nameText;
    public Text descText;
    public Button nextBtn;
    public Button previousBtn;
    public Button closeBtn;
    public Button jobBtn;
    public Button loveBtn;
    public Button getBtn;
    public Text taskText;
    public Text taskDescText;
    public Image runingTipImg;
    public Image finishTipImg;
    public Image overTimeTipImg;
    public Image getedImg;
    /// <summary>
    /// Reward slots filled in order by reward position; rewards past Count are not shown and unused
    /// slots stay hidden from Clear.
    /// </summary>
    public List<YKQUiMemorandumPrizeItem> prizeItem;

    /// <summary>
    /// Entry currently displayed; while it is null UpdateUi does nothing, so every caller sets it
    /// before calling UpdateUi.
    /// </summary>
    private YKQDataMemorandumItem memorandumData;
    /// <summary>
    /// Position within the selected type's list; the paging handlers change it only after
    /// GetMemorandum returns an item for the new position.
    /// </summary>
    private int showIndex;
    /// <summary>
    /// Holds an int cast of MemorandumType, compared against WORK and LOVE in UpdateUi.
    /// </summary>
    private int selectType;

    public void Init()
    {
        // Text is set once here; Clear only deactivates the title's GameObject, and UpdateUi
        // reactivates it when rewards exist.
        prizeTitleText.text = MyGirl.language.ykq.Memorandum(1);
       
        Clear();

        // Each Init call adds another listener per button, so Init is meant to run once per panel.
        nextBtn.onClick.AddListener(NextBtnClick);
        previousBtn.onClick.AddListener(PreviousBtnClick);
        closeBtn.onClick.AddListener(CloseBtnClick);
        jobBtn.onClick.AddListener(JobBtnClick);
        loveBtn.onClick.AddListener(LoveBtnClick);
        getBtn.onClick.AddListener(GetBtnClick);

        memorandumData = null;
        showIndex = 0;
        selectType = 0;
        Hide();
    }

    public void Run(float _time)
    {
    }

    public void Show()
    {
        // These effects stay off while the panel is open; CloseBtnClick turns them back on.
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        MyGirl.sceneMgr.waitMask.SetData(transform);
        MyGirl.sceneMgr.waitMask.Clear();

        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        this.gameObject.SetActive(true);

        // Every opening starts on the work tab at position 0; this also plays the button sound.
        JobBtnClick();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
        if (this.gameObject.activeSelf && memorandumData != null)
        {
            // Re-fetches by (selectType, showIndex) rather than keeping the stored item, so the
            // badges reflect whatever state the data layer now holds, for example after a claim.
            memorandumData = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex);

            //显示顶部高亮按钮
            if (selectType == (int)YKQDataMemorandum.MemorandumType.WORK)
            {
                jobBtnImg.gameObject.SetActive(true);
                loveBtnImg.gameObject.SetActive(false);
            }
            else if (selectType == (int)YKQDataMemorandum.MemorandumType.LOVE)
            {
                jobBtnImg.gameObject.SetActive(false);
                loveBtnImg.gameObject.SetActive(true);
            }

            // If no week task matches the entry ID, the text, badges and rewards stay as Clear
            // left them.
            YKQWeekTask weekTask = MyGirl.configMgr.ykq.GetWeekTask(memorandumData.ID);
            if (weekTask != null)
            {
                // Width is font size times character count; for example a 24-point font and a
                // 5-character title give 120, so the name box roughly fits the title.
                nameText.rectTransform.sizeDelta = new Vector2(nameText.fontSize * weekTask.title.Length, nameText.rectTransform.rect.height);
                nameText.text = weekTask.title;
                descText.text = weekTask.desc;

                taskText.text = weekTask.targetdesc + " (" + memorandumData.finishTime + "/" + memorandumData.needTime + ")";
                taskDescText.text = weekTask.eventdesc;

                // Badge x is the name's local x plus its width plus 10; a name at x = -200 with
                // width 120 puts the badge at -70. Y and z are copied from overTimeTipImg so every
                // badge sits on one row.
                Vector3 pos = nameText.transform.localPosition;
                pos.x += nameText.rectTransform.rect.width + 10;
                //状态Flag
                if (memorandumData.state == (int)YKQDataMemorandum.MemoranState.CAN_GET)
                {
                    // CAN_GET shows the finish badge and the get button, HAVE_GET shows the finish
                    // badge and the claimed image, RUNNING shows the running badge, and TIME_OUT
                    // shows the overtime badge. Any other state leaves everything hidden as Clear
                    // set it.
                    runingTipImg.gameObject.SetActive(false);
                    finishTipImg.gameObject.SetActive(true);
                    overTimeTipImg.gameObject.SetActive(false);

                    finishTipImg.transform.localPosition = new Vector3(pos.x, overTimeTipImg.transform.localPosition.y, overTimeTipImg.transform.localPosition.z);

                    getBtn.gameObject.SetActive(true);
                    getedImg.gameObject.SetActive(false);
                }
                else if (memorandumData.state == (int)YKQDataMemorandum.MemoranState.HAVE_GET)
                {
                    runingTipImg.gameObject.SetActive(false);
                    finishTipImg.gameObject.SetActive(true);
                    overTimeTipImg.gameObject.SetActive(false);

                    finishTipImg.transform.localPosition = new Vector3(pos.x, overTimeTipImg.transform.localPosition.y, overTimeTipImg.transform.localPosition.z);

                    getBtn.gameObject.SetActive(false);
                    getedImg.gameObject.SetActive(true);
                }
                else if (memorandumData.state == (int)YKQDataMemorandum.MemoranState.RUNNING)
                {
                    runingTipImg.gameObject.SetActive(true);
                    finishTipImg.gameObject.SetActive(false);
                    overTimeTipImg.gameObject.SetActive(false);

                    runingTipImg.transform.localPosition = new Vector3(pos.x, overTimeTipImg.transform.localPosition.y, overTimeTipImg.transform.localPosition.z);

                    getBtn.gameObject.SetActive(false);
                    getedImg.gameObject.SetActive(false);
                }
                else if (memorandumData.state == (int)YKQDataMemorandum.MemoranState.TIME_OUT)
                {
                    runingTipImg.gameObject.SetActive(false);
                    finishTipImg.gameObject.SetActive(false);
                    overTimeTipImg.gameObject.SetActive(true);

                    overTimeTipImg.transform.localPosition = new Vector3(pos.x, overTimeTipImg.transform.localPosition.y, overTimeTipImg.transform.localPosition.z);

                    getBtn.gameObject.SetActive(false);
                    getedImg.gameObject.SetActive(false);
                }

                //奖励
                List<int> equipIDList = MyGirl.utilString.CutStringToInt(weekTask.items, ',');
                // Items and nums are comma-separated lists paired by position; "101,205" with
                // "1,3" gives item 101 ×1 and item 205 ×3. Rewards are shown only when both lists
                // parse, have the same length and are non-empty.
                List<int> countIDList = MyGirl.utilString.CutStringToInt(weekTask.nums, ',');
                if (prizeItem != null && equipIDList != null && countIDList != null && equipIDList.Count == countIDList.Count && equipIDList.Count > 0)
                {
                    prizeTitleText.gameObject.SetActive(true);

                    for (int i = 0; i < equipIDList.Count; i++)
                    {
                        // Rewards beyond the number of slots are skipped.
                        if (i < prizeItem.Count)
                            prizeItem[i].SetData(equipIDList[i], countIDList[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Blanks the visible panel and re-Inits each slot, which hides it and destroys any open tip.
    /// It leaves memorandumData, showIndex and selectType unchanged.
    /// </summary>
    public void Clear()
    {
        prizeTitleText.gameObject.SetActive(false);
        nameText.text = string.Empty;
        descText.text = string.Empty;
        
        taskText.text = string.Empty;
        taskDescText.text = string.Empty;

        jobBtnImg.gameObject.SetActive(false);
        loveBtnImg.gameObject.SetActive(false);

        runingTipImg.gameObject.SetActive(false);
        finishTipImg.gameObject.SetActive(false);
        overTimeTipImg.gameObject.SetActive(false);
        getedImg.gameObject.SetActive(false);
        getBtn.gameObject.SetActive(false);
        
        if (prizeItem != null)
        {
            for (int i = 0; i < prizeItem.Count; i++)
            {
                prizeItem[i].Init();
            }
        }
    }

    /// <summary>
    /// Called by a slot that is opening its tip. It compares by reference and skips the caller, so
    /// at most one slot keeps a tip open.
    /// </summary>
    public void ClearPrizeItemEquipTip(YKQUiMemorandumPrizeItem _prizeItem)
    {
        if (prizeItem != null)
        {
            for (int i = 0; i < prizeItem.Count; i++)
            {
                if (prizeItem[i] != _prizeItem)
                    prizeItem[i].ClearEquipTip();
            }
        }
    }

    /// <summary>
    /// Ends and clears the roleCopy snapshot that GetBtnClick opens before sending the claim.
    /// </summary>
    public void GetPrize()
    {
        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();
        MyGirl.sceneMgr.ykq.data.roleCopy.Clear();
    }

    /******************************** 按钮事件 *********************************/
    private void GetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Only CAN_GET entries can be claimed; the command uses the entry's own index field, not
        // showIndex.
        if (memorandumData != null && memorandumData.state == (int)YKQDataMemorandum.MemoranState.CAN_GET)
        {
            MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();
            MyGirl.sceneMgr.ykq.data.roleCopy.StartData();

            MyGirl.commandMgr.ykq.MemorandumGetPrize(memorandumData.index);
        }
    }

    private void PreviousBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // The position moves only when an item exists there, so a null result at either end leaves
        // the current entry shown.
        YKQDataMemorandumItem item = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex - 1);
        if (item != null)
        {
            memorandumData = item;
            showIndex--;
            // Clear runs first so that badges, text and reward slots from the previous entry don't
            // linger when the new one has fewer rewards or a different state.
            Clear();
            UpdateUi();
        }
    }

    private void NextBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQDataMemorandumItem item = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex + 1);
        if (item != null)
        {
            memorandumData = item;
            showIndex++;
            Clear();
            UpdateUi();
        }
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Clear();
        Hide();

        // Restores the effects that Show switched off.
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    private void JobBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Clear();
        // Nulling memorandumData means an empty work list never reaches UpdateUi and the panel
        // stays blank.
        memorandumData = null;
        showIndex = 0;

        selectType = (int)YKQDataMemorandum.MemorandumType.WORK;

        // The selected tab shows its highlight and the other tab shows its background image. This
        // is set here because UpdateUi may not run when the list is empty.
        jobBtnImg.gameObject.SetActive(true);
        jobBtnBgImg.gameObject.SetActive(false);
        loveBtnBgImg.gameObject.SetActive(true);

        YKQDataMemorandumItem item = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex);
        if (item != null)
        {
            memorandumData = item;
            UpdateUi();
        }
    }

    private void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Clear();
        memorandumData = null;
        showIndex = 0;

        // Mirrors JobBtnClick for the love list, with the highlight and background images swapped.
        selectType = (int)YKQDataMemorandum.MemorandumType.LOVE;

        loveBtnImg.gameObject.SetActive(true);
        jobBtnBgImg.gameObject.SetActive(true);
        loveBtnBgImg.gameObject.SetActive(false);

        YKQDataMemorandumItem item = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex);
        if (item != null)
        {
            memorandumData = item;
            UpdateUi();
        }
    }
}

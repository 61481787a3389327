/*
 * Runs the weekly sign-in panel. Show works out which week the player's sign day falls in and
 * spawns that week's page under the mask; the next and previous buttons slide the current page out
 * while a new one slides in. Run must be called each frame with the elapsed time: it advances both
 * pages, destroys the outgoing one once it reports deletion, and keeps isMoving current, which
 * blocks further week changes mid-slide. Clear resets the week counters and destroys both pages.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class YKQUiSign : MonoBehaviour
{
    public Button nextBtn;                       //下一周按钮
    public Button previousBtn;                   //上一周按钮
    public Button backBtn;                       //返回按钮
    public Text weekText;

    public Image weekMask;


    private YKQUiSignWeek oldWeek;
    private YKQUiSignWeek week;

    /// <summary>
    /// currentWeek is the week containing the player's sign day and showWeek is the week on screen;
    /// both are zero-based.
    /// </summary>
    private int currentWeek;
    private int showWeek;
    private bool isMoving;

    /// <summary>
    /// Days per week, which CheckWeek uses to turn the sign day into a week index.
    /// </summary>
    public int WEEK_DAY = 7;

    public void Init()
    {
        nextBtn.onClick.AddListener(NextBtnClick);
        previousBtn.onClick.AddListener(PreviousBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);

        isMoving = false;

        Hide();
    }

    public void Run(float _time)
    {
        // This local flag collects motion from both pages, so isMoving is true only while at least
        // one page is still sliding.
        bool IsMoving = false;
        if (oldWeek != null)
        {
            oldWeek.Run(_time);
            if (oldWeek.IsMoving())
            {
                IsMoving = true;
            }
            // Once the outgoing page reports IsDel, it is destroyed and the slot is freed for the
            // next change.
            if (oldWeek.IsDel())
            {
                GameObject.DestroyImmediate(oldWeek.gameObject);
                oldWeek = null;
            }
        }

        if (week != null)
        {
            week.Run(_time);
            if (week.IsMoving())
            {
                IsMoving = true;
            }
        }
        isMoving = IsMoving;
    }

    #region 按钮回调

    private void NextBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (!isMoving)
        {
            // Moves forward only when config has sign-in rows for the next week; a null or empty
            // list leaves the page as it is.
            List<ConfigDefYKQ.YKQSignin> data = MyGirl.configMgr.ykq.GetSign(showWeek + 1);
            if (data != null)
            {
                if (data.Count > 0)
                {
                    showWeek += 1;
                    if (week != null)
                    {
                        oldWeek = week;
                        oldWeek.SetIsMoveDel(true);
                        oldWeek.ClearDayEquipTip();
                        // The old page slides left by half its width plus half the mask width,
                        // which takes it past the mask's left edge. The new page is spawned the
                        // same distance to the right and slides in to 0.
                        oldWeek.MoveLeft(-(oldWeek.GetWidht() / 2 + weekMask.rectTransform.rect.width / 2));
                        Vector3 pos = oldWeek.gameObject.transform.localPosition;
                        pos.x = oldWeek.GetWidht() / 2 + weekMask.rectTransform.rect.width / 2;
                        CreateWeek(pos);
                        week.MoveLeft(0);
                        isMoving = true;
                    }
                }
            }
        }
    }

    private void PreviousBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (!isMoving)
        {
            List<ConfigDefYKQ.YKQSignin> data = MyGirl.configMgr.ykq.GetSign(showWeek - 1);
            if (data != null)
            {
                if (data.Count > 0)
                {
                    showWeek -= 1;
                    if (week != null)
                    {
                        oldWeek = week;
                        oldWeek.SetIsMoveDel(true);
                        oldWeek.ClearDayEquipTip();
                        // Mirrors NextBtnClick: the old page exits to the right and the new one
                        // enters from the left.
                        oldWeek.MoveRight(oldWeek.GetWidht() / 2 + weekMask.rectTransform.rect.width / 2);
                        Vector3 pos = oldWeek.gameObject.transform.localPosition;
                        pos.x = -(oldWeek.GetWidht() / 2 + weekMask.rectTransform.rect.width / 2);
                        CreateWeek(pos);
                        week.MoveRight(0);
                        isMoving = true;
                    }
                }
            }
        }
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Clear();
        Hide();
        // Restores the love and power button effects that Show turned off.
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    #endregion

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        Clear();
        CheckWeek();
        CreateWeek(Vector3.zero);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void CheckWeek()
    {
        int week = 0;
        int weekCount = WEEK_DAY;
        while (true)
        {
            // Finds the smallest week index whose day range covers the sign day. With 7 days per
            // week, day 10 gives week 1, day 7 gives week 0, and day 0 or less gives week 0.
            if (MyGirl.sceneMgr.ykq.data.sign.day <= weekCount)
            {
                currentWeek = week;
                showWeek = week;
                break;
            }
            weekCount += WEEK_DAY;
            week++;
        }
        // When the sign day ends a week exactly and signType is 0, both counters move on a week.
        // For example, day 14 first gives week 1 and then week 2.
        if (MyGirl.sceneMgr.ykq.data.sign.day > 0 && (MyGirl.sceneMgr.ykq.data.sign.day % WEEK_DAY) == 0 && MyGirl.sceneMgr.ykq.data.sign.signType == 0)
        {
            currentWeek += 1;
            showWeek += 1;
        }
    }

    private void CreateWeek(Vector3 _pos)
    {
        //创建显示的一周
        if (MyGirl.sceneMgr.ykq.resources.signWeek != null)
        {
            // Assigns the new page to week, overwriting the previous reference; callers first move
            // the old page into oldWeek or destroy it.
            GameObject weekObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.signWeek, weekMask.transform);
            weekObj.transform.localScale = Vector3.one;
            weekObj.transform.localPosition = _pos;
            week = weekObj.GetComponent<YKQUiSignWeek>();
            week.Init();
            week.SetIsMoveDel(false);
            week.SetData(showWeek);

            // The title shows the week one-based, so showWeek 0 appears as 1.
            weekText.text = MyGirl.language.General(28, new List<string>() { (showWeek + 1).ToString() });
        }
    }

    public void Clear()
    {
        // Resets to week 0 and destroys both pages, so CheckWeek and CreateWeek must follow before
        // the panel is usable.
        currentWeek = 0;
        showWeek = 0;
        isMoving = false;
        weekText.text = string.Empty;

        if (oldWeek != null)
        {
            GameObject.DestroyImmediate(oldWeek.gameObject);
            oldWeek = null;
        }
        if (week != null)
        {
            GameObject.DestroyImmediate(week.gameObject);
            week = null;
        }
    }

    public void UpdateUi()
    {
        // Refreshes only while the panel is open, rebuilding from the current sign day; any slide
        // in progress is discarded.
        if (gameObject.activeSelf)
        {
            Clear();
            CheckWeek();
            CreateWeek(Vector3.zero);
        }
    }

    public int GetCurrentWeek()
    {
        return currentWeek;
    }

    public YKQUiSignWeek GetCurrentWeekPage()
    {
        return week;
    }
}

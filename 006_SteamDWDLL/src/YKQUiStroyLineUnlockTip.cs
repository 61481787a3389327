/*
 * Panel listing what a story-line segment needs before it unlocks, with one icon and number per
 * requirement, and remembering which unmet requirement to point the player at. Show and Hide both
 * clear that choice and hide every slot. SetData then fills slots from a config entry, so it has
 * to run after Show, or Show will hide what it filled. GetNeedType hands the remembered type to
 * callers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 情报石-段落解锁提示
/// </summary>
public class YKQUiStroyLineUnlockTip : MonoBehaviour
{
    /// <summary>
    /// 标题文本
    /// </summary>
    public Text titleText;
    /// <summary>
    /// 提示图标
    /// </summary>
    public List<Image> tipIconList;
    /// <summary>
    /// 提示文本
    /// </summary>
    public List<Text> tipTextList;

    /// <summary>
    /// 小提示类型
    /// </summary>
    private int needType;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Title uses the normal heading text; SetData may switch it to another entry when nothing
        // is listed.
        titleText.text = MyGirl.language.ykq.StroyLine(3);
        Hide();
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        // Resetting here means a stale type from an earlier SetData cannot carry over into a new
        // showing.
        needType = 0;

        //达成条件图标先隐藏
        if (tipIconList != null)
        {
            // The null checks let the panel work when either list was left unassigned.
            for (int i = 0; i < tipIconList.Count; i++)
            {
                tipIconList[i].gameObject.SetActive(false);
            }
        }
        //达成条件文本先隐藏
        if (tipTextList != null)
        {
            for (int i = 0; i < tipTextList.Count; i++)
            {
                tipTextList[i].gameObject.SetActive(false);
            }
        }

        gameObject.SetActive(true);
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        // Hide clears the same state as Show, so a hidden panel reports type 0.
        needType = 0;

        //达成条件图标先隐藏
        if (tipIconList != null)
        {
            for (int i = 0; i < tipIconList.Count; i++)
            {
                tipIconList[i].gameObject.SetActive(false);
            }
        }
        //达成条件文本先隐藏
        if (tipTextList != null)
        {
            for (int i = 0; i < tipTextList.Count; i++)
            {
                tipTextList[i].gameObject.SetActive(false);
            }
        }

        gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(ConfigDefYKQ.YKQStroyLine _data)
    {
        // The title is reset on every call because an earlier call may have switched it to the
        // empty-requirement heading.
        titleText.text = MyGirl.language.ykq.StroyLine(3);
        needType = 0;

        // With null data or either list null, nothing is filled and the title keeps the normal
        // heading, since the empty check below sits inside this block.
        if (_data != null && tipIconList != null && tipTextList != null)
        {
            // index is the next free slot. Requirements fill slots in a fixed order (money,
            // talent, health, heart, girlHeart, favor, hot, charm) and skip any that are zero or
            // negative, so the slots stay packed with no gaps.
            int index = 0;

            // A requirement is shown only if both lists still have a slot at index, so the shorter
            // list caps how many appear; extra requirements are dropped silently.
            if (_data.money > 0 && index < tipIconList.Count && index < tipTextList.Count)
            {
                tipIconList[index].gameObject.SetActive(true);
                tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
                tipIconList[index].SetNativeSize();
                tipTextList[index].gameObject.SetActive(true);
                tipTextList[index].text = _data.money.ToString();
                // Strictly greater means an exact match counts as met and stays white. For
                // example, requiring 100 with 100 on hand shows white, and with 99 on hand it
                // shows red.
                if (_data.money > MyGirl.sceneMgr.ykq.data.role.myMoney)
                {
                    tipTextList[index].color = Color.red;
                    // needType is set only while still 0, so it records the first unmet
                    // requirement in fill order. If both money and talent fall short, it stays 3.
                    if(needType == 0)
                    {
                        needType = 3;
                    }
                }
                else
                {
                    tipTextList[index].color = Color.white;
                }
                index = index + 1;
            }
            if (_data.talent > 0 && index < tipIconList.Count && index < tipTextList.Count)
            {
                tipIconList[index].gameObject.SetActive(true);
                tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
                tipIconList[index].SetNativeSize();
                tipTextList[index].gameObject.SetActive(true);
                tipTextList[index].text = _data.talent.ToString();
                if (_data.talent > MyGirl.sceneMgr.ykq.data.role.myTalent)
                {
                    tipTextList[index].color = Color.red;
                    if (needType == 0)
                    {
                        needType = 4;
                    }
                }
                else
                {
                    tipTextList[index].color = Color.white;
                }
                index = index + 1;
            }
            if (_data.health > 0 && index < tipIconList.Count && index < tipTextList.Count)
            {
                tipIconList[index].gameObject.SetActive(true);
                tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
                tipIconList[index].SetNativeSize();
                tipTextList[index].gameObject.SetActive(true);
                tipTextList[index].text = _data.health.ToString();
                // Health maps to type 1 even though it is checked third, so type numbers do not
                // follow the fill order.
                if (_data.health > MyGirl.sceneMgr.ykq.data.role.myHealth)
                {
                    tipTextList[index].color = Color.red;
                    if (needType == 0)
                    {
                        needType = 1;
                    }
                }
                else
                {
                    tipTextList[index].color = Color.white;
                }
                index = index + 1;
            }
            if (_data.heart > 0 && index < tipIconList.Count && index < tipTextList.Count)
            {
                tipIconList[index].gameObject.SetActive(true);
                tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
                tipIconList[index].SetNativeSize();
                tipTextList[index].gameObject.SetActive(true);
                tipTextList[index].text = _data.heart.ToString();
                if (_data.heart > MyGirl.sceneMgr.ykq.data.role.myHeart)
                {
                    tipTextList[index].color = Color.red;
                    if (needType == 0)
                    {
                        needType = 2;
                    }
                }
                else
                {
                    tipTextList[index].color = Color.white;
                }
                index = index + 1;
            }
            if (_data.girlHeart > 0 && index < tipIconList.Count && index < tipTextList.Count)
            {
                tipIconList[index].gameObject.SetActive(true);
                tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
                tipIconList[index].SetNativeSize();
                tipTextList[index].gameObject.SetActive(true);
                tipTextList[index].text = _data.girlHeart.ToString();
                // girlHeart is compared against the role's girlHeart, while heart uses myHeart;
                // the two are separate values.
                if (_data.girlHeart > MyGirl.sceneMgr.ykq.data.role.girlHeart)
                {
                    tipTextList[index].color = Color.red;
                    if (needType == 0)
                    {
                        needType = 7;
                    }
                }
                else
                {
                    tipTextList[index].color = Color.white;
                }
                index = index + 1;
            }
            if (_data.favor > 0 && index < tipIconList.Count && index < tipTextList.Count)
            {
                tipIconList[index].gameObject.SetActive(true);
                tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
                tipIconList[index].SetNativeSize();
                tipTextList[index].gameObject.SetActive(true);
                tipTextList[index].text = _data.favor.ToString();
                // favor is checked against girlFavor, and a shortfall records type 8 only if no
                // earlier requirement was already unmet.
                if (_data.favor > MyGirl.sceneMgr.ykq.data.role.girlFavor)
                {
                    tipTextList[index].color = Color.red;
                    if (needType == 0)
                    {
                        needType = 8;
                    }
                }
                else
                {
                    tipTextList[index].color = Color.white;
                }
                index = index + 1;
            }
            if (_data.hot > 0 && index < tipIconList.Count && index < tipTextList.Count)
            {
                tipIconList[index].gameObject.SetActive(true);
                tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
                tipIconList[index].SetNativeSize();
                tipTextList[index].gameObject.SetActive(true);
                tipTextList[index].text = _data.hot.ToString();
                if (_data.hot > MyGirl.sceneMgr.ykq.data.role.girlHot)
                {
                    tipTextList[index].color = Color.red;
                    if (needType == 0)
                    {
                        needType = 5;
                    }
                }
                else
                {
                    tipTextList[index].color = Color.white;
                }
                index = index + 1;
            }
            // charm is last in the order, so it gets a slot only if one is left. With four slots
            // already taken by earlier requirements, charm is not shown and cannot set needType.
            if (_data.charm > 0 && index < tipIconList.Count && index < tipTextList.Count)
            {
                tipIconList[index].gameObject.SetActive(true);
                tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
                tipIconList[index].SetNativeSize();
                tipTextList[index].gameObject.SetActive(true);
                tipTextList[index].text = _data.charm.ToString();
                if (_data.charm > MyGirl.sceneMgr.ykq.data.role.girlCharm)
                {
                    tipTextList[index].color = Color.red;
                    if (needType == 0)
                    {
                        needType = 6;
                    }
                }
                else
                {
                    tipTextList[index].color = Color.white;
                }
                index = index + 1;
            }

            // index 0 means no requirement was listed, either because every value was zero or
            // below or because the lists had no slots; the title then switches to the alternate
            // heading. Slots not reached above are not hidden here.
            if (index == 0)
            {
                titleText.text = titleText.text = MyGirl.language.ykq.StroyLine(4);
            }
        }
    }
    /// <summary>
    /// 获取解锁需求类型
    /// </summary>
    public int GetNeedType()
    {
        // Returns 0 when no listed requirement is unmet, when nothing was listed, or after Show or
        // Hide. Otherwise it returns the type code of the first unmet requirement.
        return needType;
    }
}

/*
 * Shows one activity entry: its reward items, a progress description and a go or claim button.
 * SetData stores the activity ID and calls UpdateUi, which first runs Clear and then looks the
 * activity up in the shared ykq activity data; if nothing is found the panel stays blank with both
 * buttons hidden. UpdateUi fills the equip slots from the prize string, picks the visible button
 * from the activity state and builds descText from the activity type. The go button hides the
 * activity panel and opens the page the activity names, and the prize button sends a prize command
 * for the loaded activity ID. Init must run once before any of this so the buttons have listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiActivityPage : MonoBehaviour
{
    public Button goBtn;
    public Button prizeBtn;
    public Text descText;

    /// <summary>
    /// Reward slots; slot i is paired with equipTextList[i], and a prize entry is shown only when
    /// both lists have an index for it.
    /// </summary>
    public List<YKQUiEquipItem> equipList; 
    public List<Text> equipTextList;

    /// <summary>
    /// Set by UpdateUi from activityID and reset to null by Clear; the button handlers do nothing
    /// with the activity while it is null.
    /// </summary>
    private YKQDataActivityItem activityData;

    /// <summary>
    /// Kept across Clear, so UpdateUi can be called again on its own to refresh the same activity.
    /// </summary>
    private int activityID;

    /// <summary>
    /// Call once: each call adds another listener to each button. It then blanks the panel.
    /// </summary>
    public void Init()
    {
        goBtn.onClick.AddListener(GoBtnClick);
        prizeBtn.onClick.AddListener(PrizeBtnClick);
        Clear();
    }

    /// <summary>
    /// Routes by activityData.page: each known page first hides the activity panel and then opens
    /// its target; PAGE_INDEX only hides the panel, and a page value matching none of the cases
    /// leaves everything as it is.
    /// </summary>
    private void GoBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (activityData != null)
        {
            if (activityData.page == YKQDataActivityDef.PAGE_BAG)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.bag.Show();
            }
            else if (activityData.page == YKQDataActivityDef.PAGE_CALENDAR)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.calendar.Open();
            }
            else if (activityData.page == YKQDataActivityDef.PAGE_GALLERY)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.gallery.Show();
            }
            else if (activityData.page == YKQDataActivityDef.PAGE_SHOP_EQUIP)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                // The equip shop and the recharge shop both go through shop.Show and differ only
                // in which of its three flags is true.
                MyGirl.sceneMgr.ykq.ui.shop.Show(false, false, true);
            }
            else if (activityData.page == YKQDataActivityDef.PAGE_SHOP_RECHARGE)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
            }
            else if (activityData.page == YKQDataActivityDef.PAGE_STROY_LINE)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.stroyLine.Show();
            }
            else if (activityData.page == YKQDataActivityDef.PAGE_DAILY)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.daily.Show();
            }
            else if (activityData.page == YKQDataActivityDef.PAGE_INDEX)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
            }
        }
    }

    /// <summary>
    /// CopyData then StartData on roleCopy run before the null check, so they happen on every
    /// click; the prize command is sent only when an activity is loaded, keyed by its ID.
    /// </summary>
    private void PrizeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();
        MyGirl.sceneMgr.ykq.data.roleCopy.StartData();
        if (activityData != null)
        {
            MyGirl.commandMgr.ykq.ActivityPrize(activityData.ID);
        }
    }

    /// <summary>
    /// Clear runs first so slots, buttons and text from a previous activity never carry over; the
    /// description branches below that use += rely on descText being empty at this point.
    /// </summary>
    public void UpdateUi()
    {
        Clear();
        activityData = MyGirl.sceneMgr.ykq.data.activity.GetActivity(activityID);
        if (activityData != null)
        {
            if (!string.IsNullOrEmpty(activityData.prize))
            {
                // prize is a ';'-separated list of "equipID,count" pairs, e.g. "101,3;205,1" fills
                // slot 0 with equip 101 labelled "<name>x3" and slot 1 with equip 205 labelled
                // "<name>x1".
                List<string> strListEqip = MyGirl.utilString.CutString(activityData.prize, ';');
                if (strListEqip != null && strListEqip.Count > 0)
                {
                    for (int i = 0; i < strListEqip.Count; i++)
                    {
                        // Entries past the shorter of the two slot lists are dropped. Slots are
                        // not compacted: an entry skipped below (fewer than two numbers or an
                        // unknown equip ID) leaves its slot hidden, and the next entry still uses
                        // its own index.
                        if (i < equipList.Count && i < equipTextList.Count)
                        {
                            List<int> equipInfoList = MyGirl.utilString.CutStringToInt(strListEqip[i], ',');
                            if (equipInfoList != null && equipInfoList.Count >= 2)
                            {
                                ConfigDefYKQ.YKQEquip equipConfig = MyGirl.configMgr.ykq.GetEquip(equipInfoList[0]);
                                if (equipConfig != null)
                                {
                                    // A fresh item is built only for display, carrying the prize
                                    // ID and count; clicking the slot opens the activity panel's
                                    // equip tip.
                                    YKQDataEquipItem equipData = new YKQDataEquipItem();
                                    equipData.ID = equipInfoList[0];
                                    equipData.count = equipInfoList[1];
                                    equipList[i].gameObject.SetActive(true);
                                    equipList[i].SetData(equipData);
                                    equipList[i].itemClickFun = MyGirl.sceneMgr.ykq.ui.activity.OpenEquipTip;
                                    equipTextList[i].text = equipConfig.name + "x" + equipInfoList[1].ToString();
                                }
                            }
                        }
                    }
                }
            }
            // RUNING shows only the go button, FINISH only the prize button, PRIZE neither; any
            // other state keeps both hidden as Clear left them.
            if (activityData.state == YKQDataActivityDef.STATE_RUNING)
            {
                goBtn.gameObject.SetActive(true);
                prizeBtn.gameObject.SetActive(false);
            }
            else if (activityData.state == YKQDataActivityDef.STATE_FINISH)
            {
                goBtn.gameObject.SetActive(false);
                prizeBtn.gameObject.SetActive(true);
            }
            else if (activityData.state == YKQDataActivityDef.STATE_PRIZE)
            {
                goBtn.gameObject.SetActive(false);
                prizeBtn.gameObject.SetActive(false);
            }
            // Most types below share one pattern: targetValue is the single text argument and "
            // (current/target)" is appended, e.g. target "10" and current "3" give "... (3/10)".
            // Both values are used as raw strings here, not parsed.
            if (activityData.type == YKQDataActivityDef.TYPE_DIAMOND)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(44, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_BUY_EQUIP_COUNT)
            {
                // Type 2: targetValue and currentValue are parallel ';'-separated "id,count"
                // lists, and line i reads the count at index 1 from both, e.g. target "101,5" and
                // current "101,2" give "... (2/5)". A missing current entry counts as 0.
                List<string> targetList = MyGirl.utilString.CutString(activityData.targetValue, ';');
                List<string> currentList = MyGirl.utilString.CutString(activityData.currentValue, ';');
                // With no target list the text is set empty. Entries that fail to parse or name an
                // unknown equip add no line, and a newline follows each shown entry except the one
                // at the final index.
                if (targetList != null)
                {
                    for (int i = 0; i < targetList.Count; i++)
                    {
                        List<int> targetInfoList = MyGirl.utilString.CutStringToInt(targetList[i], ',');
                        List<int> currentInfoList = (currentList != null && i < currentList.Count) ? MyGirl.utilString.CutStringToInt(currentList[i], ',') : null;
                        if (targetInfoList != null && targetInfoList.Count >= 2)
                        {
                            ConfigDefYKQ.YKQEquip equipConfig = MyGirl.configMgr.ykq.GetEquip(targetInfoList[0]);
                            if (equipConfig != null)
                            {
                                List<string> strList = new List<string>();
                                strList.Add(targetInfoList[1].ToString());
                                strList.Add(equipConfig.name);
                                descText.text += MyGirl.language.ykq.Activity(15, strList) + " (" + ((currentInfoList != null && currentInfoList.Count >= 2) ? currentInfoList[1] : 0).ToString() + "/" + targetInfoList[1].ToString() + ")";
                                if (i < targetList.Count - 1)
                                {
                                    descText.text += "\n";
                                }
                            }
                        }
                    }
                }
                else
                {
                    descText.text = string.Empty;
                }
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_BUY_EQUIP)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(2, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_USE_DIAMOND)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(3, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_USE_MONEY)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(4, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_USE_POWER)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(5, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_BUY_POWER)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(6, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_LOGIN)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(7, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_ROLE_INFO)
            {
                // Both values must hold at least eight comma-separated ints, and index k of target
                // is compared with index k of current. Only fields whose target is above 0 get a
                // line, each ending in "\n", e.g. target "0,5,0,0,0,0,0,0" with current
                // "2,3,0,0,0,0,0,0" yields a single line: the Activity(17) text followed by "5
                // (3/5)".
                List<int> targetList = MyGirl.utilString.CutStringToInt(activityData.targetValue, ',');
                List<int> currentList = MyGirl.utilString.CutStringToInt(activityData.currentValue, ',');
                if (targetList != null && currentList != null && targetList.Count >= 8 && currentList.Count >= 8)
                {
                    if (targetList[0] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(16) + targetList[0].ToString() + " (" + currentList[0].ToString() + "/" + targetList[0].ToString() + ")\n";
                    }
                    if (targetList[1] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(17) + targetList[1].ToString() + " (" + currentList[1].ToString() + "/" + targetList[1].ToString() + ")\n";
                    }
                    if (targetList[2] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(18) + targetList[2].ToString() + " (" + currentList[2].ToString() + "/" + targetList[2].ToString() + ")\n";
                    }
                    if (targetList[3] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(19) + targetList[3].ToString() + " (" + currentList[3].ToString() + "/" + targetList[3].ToString() + ")\n";
                    }
                    if (targetList[4] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(20) + targetList[4].ToString() + " (" + currentList[4].ToString() + "/" + targetList[4].ToString() + ")\n";
                    }
                    if (targetList[5] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(21) + targetList[5].ToString() + " (" + currentList[5].ToString() + "/" + targetList[5].ToString() + ")\n";
                    }
                    if (targetList[6] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(22) + targetList[6].ToString() + " (" + currentList[6].ToString() + "/" + targetList[6].ToString() + ")\n";
                    }
                    if (targetList[7] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(23) + targetList[7].ToString() + " (" + currentList[7].ToString() + "/" + targetList[7].ToString() + ")\n";
                    }
                }
                else
                {
                    // Fewer than eight values in either list, or a failed parse, blanks the
                    // description.
                    descText.text = string.Empty;
                }
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_ADD_ROLE_INFO)
            {
                // Same eight-field layout and rules as TYPE_ROLE_INFO; only the label text IDs
                // differ (35 to 42 instead of 16 to 23).
                List<int> targetList = MyGirl.utilString.CutStringToInt(activityData.targetValue, ',');
                List<int> currentList = MyGirl.utilString.CutStringToInt(activityData.currentValue, ',');
                if (targetList != null && currentList != null && targetList.Count >= 8 && currentList.Count >= 8)
                {
                    if (targetList[0] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(35) + targetList[0].ToString() + " (" + currentList[0].ToString() + "/" + targetList[0].ToString() + ")\n";
                    }
                    if (targetList[1] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(36) + targetList[1].ToString() + " (" + currentList[1].ToString() + "/" + targetList[1].ToString() + ")\n";
                    }
                    if (targetList[2] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(37) + targetList[2].ToString() + " (" + currentList[2].ToString() + "/" + targetList[2].ToString() + ")\n";
                    }
                    if (targetList[3] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(38) + targetList[3].ToString() + " (" + currentList[3].ToString() + "/" + targetList[3].ToString() + ")\n";
                    }
                    if (targetList[4] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(39) + targetList[4].ToString() + " (" + currentList[4].ToString() + "/" + targetList[4].ToString() + ")\n";
                    }
                    if (targetList[5] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(40) + targetList[5].ToString() + " (" + currentList[5].ToString() + "/" + targetList[5].ToString() + ")\n";
                    }
                    if (targetList[6] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(41) + targetList[6].ToString() + " (" + currentList[6].ToString() + "/" + targetList[6].ToString() + ")\n";
                    }
                    if (targetList[7] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(42) + targetList[7].ToString() + " (" + currentList[7].ToString() + "/" + targetList[7].ToString() + ")\n";
                    }
                }
                else
                {
                    descText.text = string.Empty;
                }
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_CLICK_LINK)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                // This type and the four unlock-video types below use the single-argument pattern
                // with their own text IDs.
                descText.text = MyGirl.language.ykq.Activity(9, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_LOGIN_TIME)
            {
                // targetValue holds two ints "a,b"; the text gets a and a+b as its arguments and
                // no progress suffix, e.g. "20,2" passes "20" and "22". currentValue is not read
                // in this branch.
                List<int> targetList = MyGirl.utilString.CutStringToInt(activityData.targetValue, ',');
                if (targetList != null && targetList.Count >= 2)
                {
                    List<string> strList = new List<string>();
                    strList.Add(targetList[0].ToString());
                    strList.Add((targetList[0] + targetList[1]).ToString());
                    descText.text = MyGirl.language.ykq.Activity(10, strList);
                }
                else
                {
                    descText.text = string.Empty;
                }
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_UNLOCK_VIDEO)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(11, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_UNLOCK_VIDEO_ZX)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(12, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_UNLOCK_VIDEO_ZJM)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(13, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_UNLOCK_VIDEO_ZC)
            {
                List<string> strList = new List<string>();
                strList.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(14, strList) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
        }
    }

    /// <summary>
    /// Returns the panel to blank: empty text, both buttons hidden, each equip slot re-initialised
    /// with its count hidden and deactivated, each label emptied. Both slot lists are null-checked.
    /// activityData is dropped, but activityID is kept.
    /// </summary>
    public void Clear()
    {
        descText.text = string.Empty;
        goBtn.gameObject.SetActive(false);
        prizeBtn.gameObject.SetActive(false);
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].Init();
                equipList[i].SetIsShowCount(false);
                equipList[i].gameObject.SetActive(false);
            }
        }
        if (equipTextList != null)
        {
            for (int i = 0; i < equipTextList.Count; i++)
            {
                equipTextList[i].text = string.Empty;
            }
        }
        activityData = null;
    }

    /// <summary>
    /// Stores the ID and rebuilds at once from current data.
    /// </summary>
    public void SetData(int _ID)
    {
        activityID = _ID;
        UpdateUi();
    }
}

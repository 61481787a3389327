/*
 * Renders one day cell of the daily sign-in grid and handles taps on it. SetData takes the week
 * index and a sign-in config row, fills in the reward icon and the "name x count" text, then picks
 * the cell state; UpdateUi later re-applies the same state rules from the shared sign-in data. A
 * cell counts as signed when its absolute day (week * WEEK_DAY + day) is below the stored sign-in
 * day. It counts as claimable when it is in the current week, signType is 0, and the stored day
 * modulo WEEK_DAY equals this cell's day. Tapping a claimable cell sends the sign command; any
 * other tap opens a reward tooltip after closing the tooltips on the other days of the current
 * week page. Init must run first, because it wires the button and resets the overlays.
 */
#define UNITY_EDITOR
using UnityEngine;
using UnityEngine.UI;

/*
 // 签到 第X天
 */
 
public class YKQUiSignDay : MonoBehaviour
{
    /// <summary>
    /// Index of this cell inside its week. The week page matches it against the config row's day,
    /// and the state rules compare it with the stored sign-in day modulo WEEK_DAY.
    /// </summary>
    public int day; // 第X天
    
    public Image dayImg;  // day背景
    
    public RawImage iconImg; // 物品icon
    
    public Text countText;   // 物品文本 
    
    public Image signImg;  // ✔
    
    public Image getImg;  // 可领取

    public Button duyBtn; // 交互按钮

    /// <summary>
    /// Tooltip instance created by EquipItemClick. It is null while no tooltip is shown, and
    /// ClearEquipTip resets it to null after destroying it.
    /// </summary>
    private YKQUiEquipTip equipTip;
    
    //---------------------------------------------
    private int week;
    /// <summary>
    /// Config item id of this cell's reward, saved by SetData and used again when the tooltip is
    /// built to fetch the description.
    /// </summary>
    private int equipID; 

    /// <summary>
    /// Call this once per cell, because each call adds another click listener. It leaves a cell
    /// that gets no config row blank, with no icon, text, checkmark or claim marker.
    /// </summary>
    public void Init () 
    {
        duyBtn.onClick.AddListener(DayBtnClick);
        
        iconImg.gameObject.SetActive(false);
        countText.text = string.Empty;
        signImg.gameObject.SetActive(false);
        getImg.gameObject.SetActive(false);
    }
    
    // 点击被触发
    private void DayBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        
        // 如果是可以领取奖励的日子
        if(this.week == MyGirl.sceneMgr.ykq.ui.sign.GetCurrentWeek() 
            && MyGirl.sceneMgr.ykq.data.sign.signType == 0 
            && MyGirl.sceneMgr.ykq.data.sign.day % MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY == this.day)
        {
            // This uses the same claimable test as UpdateUi. For example, with WEEK_DAY 7, a
            // stored day of 9 in the current week and signType 0, only the cell with day 2 (9 % 7)
            // sends the sign command.
            MyGirl.commandMgr.ykq.Sign();
        }
        else
        {
            // Cells that are already signed, in the future, or in another week only show their
            // reward tooltip.
            EquipItemClick();
        }
    }
    
    // 更新界面
    public void UpdateUi () 
    {
        // Signed check: with WEEK_DAY 7, week 1 day 3 gives 1*7+3 = 10, so the checkmark shows
        // once the stored day is 11 or more. A stored day of 0 marks nothing as signed. Cells
        // matching neither branch keep the overlays set by Init or an earlier call.
        if(MyGirl.sceneMgr.ykq.data.sign.day > 0 && this.week * MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY + this.day < MyGirl.sceneMgr.ykq.data.sign.day)
        {
            signImg.gameObject.SetActive(true);
            getImg.gameObject.SetActive(false);
            dayImg.sprite = MyGirl.sceneMgr.ykq.resources.signedSprite;
        }
        else if(this.week == MyGirl.sceneMgr.ykq.ui.sign.GetCurrentWeek() 
            && MyGirl.sceneMgr.ykq.data.sign.signType == 0 
            && MyGirl.sceneMgr.ykq.data.sign.day % MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY == this.day)
        {   
           
            // A claimable cell shows the claim marker instead of the checkmark, on the same signed
            // background sprite.
            signImg.gameObject.SetActive(false);
            getImg.gameObject.SetActive(true);
            dayImg.sprite = MyGirl.sceneMgr.ykq.resources.signedSprite;
        }
    }
    
    /// <summary>
    /// When the row is null, only the week is stored and the cell keeps its current look.
    /// </summary>
    public void SetData (int _week, ConfigDefYKQ.YKQSignin _signData) 
    {
        this.week = _week;
        if (_signData != null) 
        {
            // Stored before the equip lookup, so the tooltip can look up the id later even if this
            // lookup fails.
            equipID = _signData.item;
            
            ConfigDefYKQ.YKQEquip equipData = MyGirl.configMgr
                                                    .ykq
                                                    .GetEquip (_signData.item);
            if (equipData != null) 
            {
                // With an unknown equip id, the text stays as Init left it. Otherwise it reads as
                // the name, then "x", then the count, so num 3 ends in "x3".
                countText.text = equipData.name + "x" + _signData.num;
            }
            
            iconImg.gameObject.SetActive (true);
            // The icon object is shown even when the row has no icon name; in that case the
            // texture is not replaced.
            if (!string.IsNullOrEmpty (_signData.icon)) 
            {
                iconImg.texture = MyGirl.resourcesMgr
                                        .load
                                        .GetIconResources(_signData.icon);
            }
            
            // Applies the same signed and claimable rules as UpdateUi right after the data is
            // filled in.
            if(MyGirl.sceneMgr.ykq.data.sign.day > 0 
                && this.week * MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY + this.day < MyGirl.sceneMgr.ykq.data.sign.day)
            {
                signImg.gameObject.SetActive(true);
                getImg.gameObject.SetActive(false);
                dayImg.sprite = MyGirl.sceneMgr
                                        .ykq
                                        .resources
                                        .signedSprite;
            }
            else  if(this.week == MyGirl.sceneMgr.ykq.ui.sign.GetCurrentWeek() 
            && MyGirl.sceneMgr.ykq.data.sign.signType == 0 
            && MyGirl.sceneMgr.ykq.data.sign.day % MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY == this.day)
            {   
               
                signImg.gameObject.SetActive(false);
                getImg.gameObject.SetActive(true);
                dayImg.sprite = MyGirl.sceneMgr
                                        .ykq
                                        .resources
                                        .signedSprite;
            }
        }
    }
    
    // 清除tip
    public void ClearEquipTip()
    {
        if(equipTip != null)
        {
            // DestroyImmediate removes the tooltip at once, so it is gone before EquipItemClick
            // builds a replacement.
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
    }
    
    // 展示物品小tip
    private void EquipItemClick()
    {
        // Removes this cell's own tooltip first, so repeated taps replace it instead of stacking
        // copies.
        ClearEquipTip();
        
        // 关闭其他的
        MyGirl.sceneMgr.ykq.ui.sign.GetCurrentWeekPage().ClearDayEquipTip(this);
        
        // If no tooltip prefab is loaded, the tap shows nothing.
        if(MyGirl.sceneMgr.ykq.resources.equipTip != null)
        {
            // Starts at the cell's local position, shifted left by half the scaled icon width and
            // up by half its height. For example, a 100x80 icon at scale 1 moves the point 50 left
            // and 40 up.
            Vector3 position = transform.localPosition;
            position.x -= iconImg.rectTransform.rect.width * iconImg.transform.localScale.x / 2;
            position.y += iconImg.rectTransform.rect.height * iconImg.transform.localScale.y / 2;
            
            // The tooltip is parented to the cell's parent, so its local position lives in the
            // same space as transform.localPosition above.
            GameObject obj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipTip, transform.parent);
            obj.transform.localScale = Vector3.one;
            equipTip = obj.GetComponent<YKQUiEquipTip>();
            equipTip.Init();
            
            ConfigDefYKQ.YKQEquip equipData = MyGirl.configMgr.ykq.GetEquip(equipID);
            if(equipData != null)
            {
                equipTip.SetDesc(equipData.des);
            }
            
            // Shifts right by half the tip width, so the tip's left edge sits at the computed
            // point.
            position.x += equipTip.tipImg.rectTransform.rect.width / 2;
            obj.transform.localPosition = position;
            
            // Clamps when the tip's right edge passes half the week mask width. With a 700-wide
            // mask and a 200-wide tip, any centre beyond 250 is pulled back to 250 (350 - 100).
            if (position.x + equipTip.tipImg.rectTransform.rect.width / 2> MyGirl.sceneMgr.ykq.ui.sign.weekMask.rectTransform.rect.width / 2)
            {
                position.x = MyGirl.sceneMgr.ykq.ui.sign.weekMask.rectTransform.rect.width / 2 - equipTip.tipImg.rectTransform.rect.width / 2;
                obj.transform.localPosition = position;
            }
        }
    }
}

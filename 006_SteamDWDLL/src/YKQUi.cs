/*
 * Holds one reference per UI panel and drives them as a group. Init creates five panels as runtime
 * components on this object and then initialises the scene-assigned ones. Run forwards the frame
 * time to the panels that animate, and UpdateUi and UpdateRoleInfo push refreshed data into whole
 * panels or their nested info widgets. Init has to run before Run or either refresh method,
 * because the runtime-added panels do not exist until then.
 */
using UnityEngine;

public class YKQUi : MonoBehaviour
{
    public YKQUiIndex index;
    public YKQUiCalendar calendar;
    public YKQUiStroy stroy;
    public YKQUiStroyLine stroyLine;
    public YKQUiDaily daily;
    public YKQUiSettlement settlement;
    public YKQUiRoleInfo roleInfo;
    public YKQUiWeiXin weiXin;
    public YKQUiWeiXinRecord weiXinRecord;
    public YKQUiPhone phone;
    public YKQUiPhoneRecord phoneRecord;
    public YKQUiPrizeTip prizeTip;
    public YKQUiBag bag;
    public YKQUiSign sign;
    public YKQUiGallery gallery;
    public YKQUiGameSet gameSet;
    public YKQUiMemorandum memorandum;
    public YKQUiLoading loading;
    public YKQUiShop shop;
    public YKQUiActivity activity;
    public YKQUiLive live;
    public YKQUiWardrobe wardrobe;
    public YKQUiGuide guide;
    public YKQUiErrorTip errorTip;

    public void Init()
    {
        // These five panels are created here with AddComponent on this same object, so whatever
        // the fields held before is replaced. Each is initialised immediately after being added,
        // and all five exist before any scene-assigned panel's Init runs.
        prizeTip = this.gameObject.AddComponent<YKQUiPrizeTip>();
        prizeTip.Init();
        loading = this.gameObject.AddComponent<YKQUiLoading>();
        loading.Init();
        live = this.gameObject.AddComponent<YKQUiLive>();
        live.Init();
        guide = this.gameObject.AddComponent<YKQUiGuide>();
        guide.Init();
        errorTip = this.gameObject.AddComponent<YKQUiErrorTip>();
        errorTip.Init();

        // The remaining panels must be wired in the scene: unlike in Run, these calls are not
        // null-checked, so every panel in this list has to be assigned.
        index.Init();
        calendar.Init();
        stroy.Init();
        stroyLine.Init();
        daily.Init();
        settlement.Init();
        roleInfo.Init();
        weiXin.Init();
        weiXinRecord.Init();
        phone.Init();
        phoneRecord.Init();
        bag.Init();
        sign.Init();
        gallery.Init();
        gameSet.Init();
        memorandum.Init();
        shop.Init();
        activity.Init();
        wardrobe.Init();
    }

    /// <summary>
    /// Passes the caller's frame time to the listed panels only, skipping any whose reference is
    /// null; panels not named here get no per-frame call.
    /// </summary>
    public void Run(float _time)
    {
        if (index != null)
        {
            index.Run(_time);
        }

        if (stroy != null)
        {
            stroy.Run(_time);
        }

        if (stroyLine != null)
        {
            stroyLine.Run(_time);
        }

        if (daily != null)
        {
            daily.Run(_time);
        }

        if (weiXin != null)
        {
            weiXin.Run(_time);
        }

        if (phone != null)
        {
            phone.Run(_time);
        }

        if (prizeTip != null)
        {
            prizeTip.Run(_time);
        }

        if (bag != null)
        {
            bag.Run(_time);
        }

        if (sign != null)
        {
            sign.Run(_time);
        }

        if (gallery != null)
        {
            gallery.Run(_time);
        }

        if (loading != null)
        {
            loading.Run(_time);
        }

        if (shop != null)
        {
            shop.Run(_time);
        }

        if (live != null)
        {
            live.Run(_time);
        }

        if (wardrobe != null)
        {
            wardrobe.Run(_time);
        }

        if (guide != null)
        {
            guide.Run(_time);
        }
    }

    /// <summary>
    /// Refreshes whole panels where they have an UpdateUi of their own, and for stroyLine, daily,
    /// gallery, wardrobe and shop only their nested info widgets.
    /// </summary>
    public void UpdateUi()
    {
        index.UpdateUi();
        calendar.UpdateUi();
        stroy.UpdateUi();
        settlement.UpdateUi();
        roleInfo.UpdateUi();
        stroyLine.myInfo.UpdateUi();
        stroyLine.girlInfo.UpdateUi();
        daily.myInfo.UpdateUi();
        daily.girlInfo.UpdateUi();
        gallery.myInfo.UpdateUi();
        wardrobe.myInfo.UpdateUi();
        shop.myInfo.UpdateUi();
    }

    /// <summary>
    /// Refreshes role-related widgets: for index and calendar it calls the nested info, week and
    /// gift widgets directly instead of the panel-level UpdateUi. It then repeats the nested info
    /// refreshes of UpdateUi plus the roleInfo panel.
    /// </summary>
    public void UpdateRoleInfo()
    {
        index.girlInfo.UpdateUi();
        index.myInfo.UpdateUi();
        index.week.UpdateUi();
        index.giftBag.UpdateUi();
        calendar.girlInfo.UpdateUi();
        calendar.myInfo.UpdateUi();
        roleInfo.UpdateUi();
        stroyLine.myInfo.UpdateUi();
        stroyLine.girlInfo.UpdateUi();
        daily.myInfo.UpdateUi();
        daily.girlInfo.UpdateUi();
        gallery.myInfo.UpdateUi();
        wardrobe.myInfo.UpdateUi();
        shop.myInfo.UpdateUi();
    }
}

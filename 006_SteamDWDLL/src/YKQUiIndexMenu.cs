/*
 * Builds the index screen's main menu: it fills the button captions from the localized index
 * texts, wires each button and hides every tip image. Every button click follows one pattern: play
 * the click sound, pause the index background video, open the matching panel, then snap the live
 * tip out of view without animation. CheckLoveBtnEffect switches the love button's glow from the
 * story-line data, and CloseLoveBtnEffect turns it off. The live panel calls these two when its
 * tip opens and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiIndexMenu : MonoBehaviour
{
    public Button phoneBtn;
    public Image phoneTip;
    public Text phoneBtnText;

    public Button weiXinBtn;
    public Image weiXinTip;
    public Text weiXinBtnText;

    public Button memoryBtn;
    public Image memoryTip;
    public Text memoryBtnText;

    public Button shopBtn;
    public Image shopTip;
    public Text shopBtnText;

    public Button bagBtn;
    public Image bagTip;
    public Text bagBtnText;

    public Button wardrobeBtn;
    public Image wardrobeTip;
    public Text wardrobeBtnText;

    public Button dailyBtn;
    public Image dailyBtnTip;
    public Text dailyBtnText;

    public Button calendarBtn;
    public Image calendarTip;

    public Button loveBtn;
    public Image loveBtnTip;
    public GameObject loveBtnEffect;

    /// <summary>
    /// Holds the last value passed to CheckLoveBtnEffect, or false after CloseLoveBtnEffect.
    /// </summary>
    private bool isOpenLoveBtnEffect;

    public void Init()
    {
        phoneBtnText.text = MyGirl.language.ykq.Index(3);
        weiXinBtnText.text = MyGirl.language.ykq.Index(4);
        memoryBtnText.text = MyGirl.language.ykq.Index(5);
        shopBtnText.text = MyGirl.language.ykq.Index(6);
        wardrobeBtnText.text = MyGirl.language.ykq.Index(7);
        bagBtnText.text = MyGirl.language.ykq.Index(8);
        dailyBtnText.text = MyGirl.language.ykq.Index(9);

        calendarBtn.onClick.AddListener(CalendarBtnClick);
        calendarTip.gameObject.SetActive(false);
        // The calendar button itself starts hidden, not just its tip, and nothing in this class
        // shows it again.
        calendarBtn.gameObject.SetActive(false);

        loveBtn.onClick.AddListener(LoveBtnClick);
        loveBtnTip.gameObject.SetActive(false);
        // The love glow starts off until CheckLoveBtnEffect decides from the story-line data.
        loveBtnEffect.gameObject.SetActive(false);

        phoneBtn.onClick.AddListener(PhoneBtnClick);
        phoneTip.gameObject.SetActive(false);

        weiXinBtn.onClick.AddListener(WeiXinBtnClick);
        weiXinTip.gameObject.SetActive(false);

        memoryBtn.onClick.AddListener(MemoryBtnClick);
        memoryTip.gameObject.SetActive(false);

        shopBtn.onClick.AddListener(ShopBtnClick);
        shopTip.gameObject.SetActive(false);

        bagBtn.onClick.AddListener(BagBtnClick);
        bagTip.gameObject.SetActive(false);

        wardrobeBtn.onClick.AddListener(WardrobeBtnClick);
        wardrobeTip.gameObject.SetActive(false);

        dailyBtn.onClick.AddListener(DailyBtnClick);
        dailyBtnTip.gameObject.SetActive(false);

        isOpenLoveBtnEffect = true;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateUi()
    {

    }

    void PhoneBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.phoneRecord.Show();
        // HideTip(true) moves the live tip out at once instead of over one second.
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    void WeiXinBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.weiXinRecord.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    void MemoryBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.gallery.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    void ShopBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        // The shop opens here with all three flags false; the money and diamond buttons in the
        // info bar pass other combinations.
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    void BagBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.bag.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    void WardrobeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.wardrobe.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    void DailyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.daily.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    void CalendarBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        // The calendar panel is opened with Open, not with Show like the others.
        MyGirl.sceneMgr.ykq.ui.calendar.Open();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.stroyLine.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);

    }

    /// <summary>
    /// With a true argument, the glow shows only for a nonzero current event whose state is 0 or 1:
    /// event 7 in state 1 glows, while state 2 or event 0 does not. A false argument only stores
    /// the flag and leaves the glow as it is.
    /// </summary>
    public void CheckLoveBtnEffect(bool _isOpenLoveBtnEffect = true)
    {
        isOpenLoveBtnEffect = _isOpenLoveBtnEffect;
        if (isOpenLoveBtnEffect)
        {
            int loveID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
            int loveState = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventState();

            if (loveID != 0 && (loveState == 0 || loveState == 1))
            {
                loveBtnEffect.SetActive(true);
            }
            else
            {
                loveBtnEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Forces the glow off regardless of story data. YKQUiLive.OpenTip calls this while the live
    /// tip is open, and CloseTip re-runs the check.
    /// </summary>
    public void CloseLoveBtnEffect()
    {
        isOpenLoveBtnEffect = false;
        loveBtnEffect.SetActive(false);
    }
}

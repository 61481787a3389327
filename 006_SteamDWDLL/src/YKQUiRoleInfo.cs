/*
 * Shows the player's and the girl's stats in one panel. Init writes the localized captions once,
 * blanks the value texts and bars, hides the panel and hooks the close button. Show then pulls
 * every value from MyGirl.sceneMgr.ykq.data.role through UpdateUi before activating the panel.
 * Closing hides it and restores the menu button effects that Show turned off, unless a story line,
 * calendar or daily panel is still open.
 */
using GameDWDLL;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiRoleInfo : MonoBehaviour
{
    public Text myNameText;
    public Text girlNameText;
    public Text tipTalentText;
    public Text tipHealthText;
    public Text tipHeartText;
    public Text tipCharmText;
    public Text tipGirlHotText;
    public Text tipGirlHeartText;

    public Image healthBar;
    public Image heartBar;
    public Image girlHeartBar;
    public Image girlHotBar;

    public Text talentText;
    public Text healthText;
    public Text heartText;
    public Text charmText;
    public Text girlHotText;
    public Text girlHeartText;
    public Text playerIDText;

    public Button closeBtn;

    //新手引导
    public List<GameObject> guideTalentList;//修养
    public List<GameObject> guideHealthList;//精力
    public List<GameObject> guideHeartList;//心情
    public List<GameObject> guideGirlCharmList;//魅力值
    public List<GameObject> guideGirlHotList;//活力
    public List<GameObject> guideGirlHeartList;//心情

    public void Init() {
        this.myNameText.text = MyGirl.language.General(16);
        this.girlNameText.text = MyGirl.language.General(14);
        this.tipTalentText.text = MyGirl.language.General(17);
        this.tipHealthText.text = MyGirl.language.General(18);
        this.tipHeartText.text = MyGirl.language.General(19);
        this.tipCharmText.text = MyGirl.language.General(20);
        this.tipGirlHotText.text = MyGirl.language.General(21);
        // Reuses caption 19, the same one tipHeartText gets, so both mood labels read alike.
        this.tipGirlHeartText.text = MyGirl.language.General(19);

        Hide();

        // Bars and values start empty so nothing stale shows before the first UpdateUi.
        healthBar.fillAmount = 0f;
        heartBar.fillAmount = 0f;
        girlHeartBar.fillAmount = 0f;
        girlHotBar.fillAmount = 0f;

        talentText.text = string.Empty;
        healthText.text = string.Empty;
        heartText.text = string.Empty;
        charmText.text = string.Empty;
        girlHotText.text = string.Empty;
        girlHeartText.text = string.Empty;
        playerIDText.text = string.Empty;
        closeBtn.onClick.AddListener(CloseBtnClick);
    }

    public void Show() {
        // The love and power button effects are switched off while this panel is open, and
        // CloseBtnClick switches them back.
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        // Values are refreshed before activation, so the panel never appears with old numbers.
        UpdateUi();
        gameObject.SetActive(true);
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads every value fresh from the shared role data on each call; nothing is cached in this
    /// panel.
    /// </summary>
    public void UpdateUi() {
        playerIDText.text = "ID: " + MyGirl.sceneMgr.ykq.data.role.playerID.ToString();
        talentText.text = MyGirl.sceneMgr.ykq.data.role.myTalent.ToString();
        charmText.text = MyGirl.sceneMgr.ykq.data.role.girlCharm.ToString();
        girlHotText.text = MyGirl.sceneMgr.ykq.data.role.girlHot.ToString() + "/" + MyGirl.sceneMgr.ykq.data.role.girlHotMax.ToString();
        healthText.text = MyGirl.sceneMgr.ykq.data.role.myHealth.ToString() + "/" + MyGirl.sceneMgr.ykq.data.role.myHealthMax.ToString();
        heartText.text = MyGirl.sceneMgr.ykq.data.role.myHeart.ToString() + "/" + MyGirl.sceneMgr.ykq.data.role.myHeartMax.ToString();
        girlHeartText.text = MyGirl.sceneMgr.ykq.data.role.girlHeart.ToString() + "/" + MyGirl.sceneMgr.ykq.data.role.girlHeartMax.ToString();

        // Each bar is current divided by max as floats, e.g. 30 / 120 gives 0.25. Unity clamps
        // fillAmount to 0..1, so a value above its max draws a full bar.
        heartBar.fillAmount = (float)MyGirl.sceneMgr.ykq.data.role.myHeart / (float)MyGirl.sceneMgr.ykq.data.role.myHeartMax;
        healthBar.fillAmount = (float)MyGirl.sceneMgr.ykq.data.role.myHealth / (float)MyGirl.sceneMgr.ykq.data.role.myHealthMax;
        girlHeartBar.fillAmount = (float)MyGirl.sceneMgr.ykq.data.role.girlHeart / (float)MyGirl.sceneMgr.ykq.data.role.girlHeartMax;
        girlHotBar.fillAmount = (float)MyGirl.sceneMgr.ykq.data.role.girlHot / (float)MyGirl.sceneMgr.ykq.data.role.girlHotMax;


    }

    public void CloseBtnClick() {
        MyGirl.sound.PlayBtnSound();
        Hide();

        // If any of these three panels is still up, the love effect is rechecked with false and
        // the power effect stays off. Only when none is open are both effects restored as they
        // were before Show.
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf || 
            MyGirl.sceneMgr.ykq.ui.calendar.gameObject.activeSelf || 
            MyGirl.sceneMgr.ykq.ui.daily.gameObject.activeSelf) {
            MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(false);
        } else {
            MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect();
            MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect();
        }
    }
}

/*
 * Drives the girl-info panel of the index screen. It sets localized button labels, shows charm,
 * and lists the stats needed to unlock the next main-story step. It also wires buttons that open
 * other screens or send a power claim. The power button effect depends on a flag that other panels
 * can clear, and it shows only while power can be claimed. UpdateUi first clears every slot, then
 * fills the slots in a fixed order, so its result depends only on current data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiIndexGirlInfo : MonoBehaviour {
    public RawImage faceImg;//玩家头像
	public Text charmText;//女朋友当前魅力
	public Text tipText;//提示文本
	public Image tipBg;//提示文本背景
	public List<Image> unlockImgList;//解锁条件图标集合
	public List<Image> unlockArrowImgList;//解锁条件箭头图标集合
	public List<Text> unlockTextList;//解锁条件文本集合
	public Button memorandumBtn;//记事本按钮
	public Text memorandumBtnText;//记事本按钮文本
    public Button activityBtn;//活动按钮
    public Text activityBtnText;//活动按钮文本
    public Button signBtn;//签到按钮
	public Text signBtnText;//签到按钮文本
    public Button powerBtn;//体力按钮
	public Text powerBtnText;//体力按钮文本
	public GameObject powerBtnEffect;//体力按钮特效
    public Button faceBtn;//玩家头像按钮

	/// <summary>
	/// Cleared by ClosePowerBtnEffect, for example while the gift-bag window is open, and set again
	/// by OpenPowerBtnEffect with its default argument.
	/// </summary>
	private bool isOpenPowerBtnEffect = false;//可以开启体力按钮特效

    public void Init () {
		// Label texts come from the language table by fixed index.
		memorandumBtnText.text = MyGirl.language.ykq.Index (11);
		activityBtnText.text = MyGirl.language.ykq.Index (12);
		signBtnText.text = MyGirl.language.ykq.Index (10);
		powerBtnText.text = MyGirl.language.ykq.Index (13);
		tipText.text = MyGirl.language.ykq.Index (1);
		charmText.text = "0";
		memorandumBtn.onClick.AddListener(MemorandumBtnClick);
        // The notes button is hidden here, and nothing in this class shows it again.
        memorandumBtn.gameObject.SetActive(false);
        activityBtn.onClick.AddListener(ActivityBtnClick);
        signBtn.onClick.AddListener(SignBtnClick);
        powerBtn.onClick.AddListener(PowerBtnClick);
        faceBtn.onClick.AddListener(FaceBtnClick);
        isOpenPowerBtnEffect = true;
        OpenPowerBtnEffect();
		// Clear runs last, so the tip background and every unlock slot stay hidden until UpdateUi
		// fills them.
		Clear ();
    }

    public void Show () {
        gameObject.SetActive(true);
    }

    public void Hide () {
        gameObject.SetActive(false);
    }

	private void Clear () {
		tipBg.gameObject.SetActive (false);
		// Null lists are skipped, so a panel with no unlock slots assigned still clears without
		// error.
		if (unlockTextList != null) {
			for (int i = 0; i < unlockTextList.Count; i++) {
				unlockTextList [i].text = string.Empty;
			}
		}
		if (unlockImgList != null) {
			for (int i = 0; i < unlockImgList.Count; i++) {
				unlockImgList [i].gameObject.SetActive (false);
			}
		}
		if (unlockArrowImgList != null) {
			for (int i = 0; i < unlockArrowImgList.Count; i++) {
				unlockArrowImgList [i].gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// 关闭体力按钮特效
	/// </summary>
	public void ClosePowerBtnEffect () {
		isOpenPowerBtnEffect = false;
		powerBtnEffect.SetActive (false);
	}

	/// <summary>
	/// 开启体力按钮特效
	/// </summary>
	public void OpenPowerBtnEffect (bool _isOpen = true) {
		// Passing false re-checks the effect only if the flag is still set. After
		// ClosePowerBtnEffect, OpenPowerBtnEffect(false) leaves the effect off, while the default
		// true sets the flag again.
		if (_isOpen) {
			isOpenPowerBtnEffect = true;
		}
		if (isOpenPowerBtnEffect) {
			// The effect shows only while there is power that can be claimed; otherwise it is
			// hidden.
			if (MyGirl.sceneMgr.ykq.data.powerReceive.IsCanReceive ()) {
				powerBtnEffect.SetActive (true);
			} else {
				powerBtnEffect.SetActive (false);
			}
		}

	}

    /// <summary>
    /// Opens the same activity screen as ActivityBtnClick, without the button sound.
    /// </summary>
    public void OpenActivity () {
        MyGirl.sceneMgr.ykq.ui.activity.Show();
    }

	public void UpdateUi () {
		Clear ();
		charmText.text = MyGirl.sceneMgr.ykq.data.role.girlFavor.ToString ();
		ConfigDefYKQ.YKQMainStory tempMain = MyGirl.configMgr.ykq.GetMainStroyInfo (MyGirl.sceneMgr.ykq.data.role.mainID);
		// A current main-story entry of type 1 with a non-empty par points to the next entry, and
		// par must parse as an int. The requirements shown are those of that next entry.
		if (tempMain != null && tempMain.type == 1 && !string.IsNullOrEmpty (tempMain.par)) {
			tempMain = MyGirl.configMgr.ykq.GetMainStroyInfo (int.Parse (tempMain.par));
			if (tempMain != null) {
				// num is the next free slot, and a slot is filled only if all three lists have an
				// item at num. For example, needCharm 50, needHealth 0 and needMoney 200 fill slot
				// 0 with 50 and slot 1 with 200, and later slots stay hidden from Clear. If the
				// lists hold only two items, a third non-zero need is left out.
				int num = 0;
				if (tempMain.needCharm > 0 && num < unlockTextList.Count && num < unlockImgList.Count && num < unlockArrowImgList.Count) {
					// The tip background appears only once at least one requirement is shown.
					tipBg.gameObject.SetActive (true);
					unlockTextList [num].text = tempMain.needCharm.ToString ();
					unlockImgList [num].gameObject.SetActive (true);
					// The icon is looked up by a fixed sprite key, and SetNativeSize then sizes
					// each slot to its own icon.
					unlockImgList [num].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite ("魅力-小");
					unlockImgList[num].SetNativeSize ();
					unlockArrowImgList [num].gameObject.SetActive (true);
					num++;
				}
				if (tempMain.needHealth > 0 && num < unlockTextList.Count && num < unlockImgList.Count && num < unlockArrowImgList.Count) {
					tipBg.gameObject.SetActive (true);
                    unlockTextList[num].text = tempMain.needHealth.ToString ();
					unlockImgList [num].gameObject.SetActive (true);
					unlockImgList [num].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite ("热度-小");
                    unlockImgList[num].SetNativeSize();
                    unlockArrowImgList[num].gameObject.SetActive (true);
					num++;
				}
				if (tempMain.needHeart > 0 && num < unlockTextList.Count && num < unlockImgList.Count && num < unlockArrowImgList.Count) {
					tipBg.gameObject.SetActive (true);
					unlockTextList [num].text = tempMain.needHeart.ToString ();
					unlockImgList [num].gameObject.SetActive (true);
					unlockImgList [num].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite ("心情男-小");
					unlockImgList[num].SetNativeSize ();
					unlockArrowImgList [num].gameObject.SetActive (true);
					num++;
				}
				if (tempMain.needMoney > 0 && num < unlockTextList.Count && num < unlockImgList.Count && num < unlockArrowImgList.Count) {
					tipBg.gameObject.SetActive (true);
					unlockTextList [num].text = tempMain.needMoney.ToString ();
					unlockImgList [num].gameObject.SetActive (true);
					unlockImgList [num].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite ("钱-小");
                    unlockImgList[num].SetNativeSize();
                    unlockArrowImgList[num].gameObject.SetActive (true);
					num++;
				}
				if (tempMain.needTalent > 0 && num < unlockTextList.Count && num < unlockImgList.Count && num < unlockArrowImgList.Count) {
					tipBg.gameObject.SetActive (true);
                    unlockTextList[num].text = tempMain.needTalent.ToString ();
					unlockImgList [num].gameObject.SetActive (true);
					unlockImgList [num].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite ("休养-小");
                    unlockImgList[num].SetNativeSize();
                    unlockArrowImgList[num].gameObject.SetActive (true);
					num++;
				}
				if (tempMain.needTheart > 0 && num < unlockTextList.Count && num < unlockImgList.Count && num < unlockArrowImgList.Count) {
					tipBg.gameObject.SetActive (true);
					unlockTextList [num].text = tempMain.needTheart.ToString ();
					unlockImgList [num].gameObject.SetActive (true);
					unlockImgList [num].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite ("心情女-小");
					unlockImgList[num].SetNativeSize ();
					unlockArrowImgList [num].gameObject.SetActive (true);
					num++;
				}
				if (tempMain.needHot > 0 && num < unlockTextList.Count && num < unlockImgList.Count && num < unlockArrowImgList.Count) {
					tipBg.gameObject.SetActive (true);
					unlockTextList [num].text = tempMain.needHot.ToString ();
					unlockImgList [num].gameObject.SetActive (true);
					unlockImgList [num].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite ("活力-小");
					unlockImgList[num].SetNativeSize ();
					unlockArrowImgList [num].gameObject.SetActive (true);
					num++;
				}
				if (tempMain.needTarget > 0 && num < unlockTextList.Count && num < unlockImgList.Count && num < unlockArrowImgList.Count) {
					tipBg.gameObject.SetActive (true);
					unlockTextList [num].text = tempMain.needTarget.ToString ();
					unlockImgList [num].gameObject.SetActive (true);
					unlockImgList [num].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite ("亲密值-小");
					unlockImgList[num].SetNativeSize ();
					unlockArrowImgList [num].gameObject.SetActive (true);
					num++;
				}
			}
		}
	}

    /// <summary>
    /// 记事本按钮被按下
    /// </summary>
    private void MemorandumBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.memorandum.Show();
    }

    /// <summary>
    /// 活动按钮被按下
    /// </summary>
    private void ActivityBtnClick() {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.activity.Show();
    }

    /// <summary>
    /// 玩家头像按钮被按下
    /// </summary>
    private void FaceBtnClick() {
        MyGirl.sound.PlayBtnSound();
        // 打开玩家信息界面
        MyGirl.sceneMgr.ykq.ui.roleInfo.Show();
    }

    /// <summary>
    /// 签到按钮被按下
    /// </summary>
    private void SignBtnClick() {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.sign.Show();
    }

	/// <summary>
	/// 体力按钮被按下
	/// </summary>
	private void PowerBtnClick () {
		MyGirl.sound.PlayBtnSound();

		// Only the claim command is sent; the power effect is not refreshed here.
		MyGirl.commandMgr.ykq.PowerReceive ();
	}
}

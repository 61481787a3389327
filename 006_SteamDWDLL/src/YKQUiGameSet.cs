/*
 * Settings panel with volume sliders saved through dataMgr.sound, plus buttons for code exchange,
 * story reset, downloading the remaining resources, WeiXin or phone linking, and quitting. Init
 * loads the saved volumes, initializes the four child panels and ends hidden. Show turns off the
 * index button effects, passes this transform to prizeTip and waitMask, then refreshes the link
 * controls. The public result methods at the end handle the outcomes of the quit, link and SDK
 * logout requests started here.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGameSet : MonoBehaviour {
    public Slider musicSlider;
    public Slider soundSlider;
    public Button closeBtn;
    public Button exchangeBtn;
    public Button stroyBtn;
    public Button loadingBtn;
    public Button weiXinBtn;
    public Button phoneBtn;
    public Button backBtn;
    public Text weiXinLinkText;
    public Text phoneLinkText;
    public Text titelMusicText;
    public Text titelSoundText;
    public YKQUiGameSetStroy stroy;
    public YKQUiGameSetExchange exchange;
    public YKQUiGameSetLoading loading;
    public YKQUiGameSetPhoneRegister phoneRegister;
    private float musicVol;
    private float soundVol;

    public void Init()
    {
        titelMusicText.text = MyGirl.language.ykq.GameSet (25, null);
        titelSoundText.text = MyGirl.language.ykq.GameSet (26, null);
        // A volume with no saved value defaults to 1, the slider's usual maximum.
        if (MyGirl.dataMgr.sound.IsHaveMusicVol ())
        {
            musicVol = MyGirl.dataMgr.sound.GetMusicVol ();
        } else
        {
            musicVol = 1;
        }
        if (MyGirl.dataMgr.sound.IsHaveSoundVol ())
        {
            soundVol = MyGirl.dataMgr.sound.GetSoundVol ();
        } else
        {
            soundVol = 1;
        }
        // The value is set before the listener is added, so this first assignment does not run
        // MusicChange or write the volume back.
        musicSlider.value = musicVol;
        musicSlider.onValueChanged.AddListener (MusicChange);
        soundSlider.value = soundVol;
        soundSlider.onValueChanged.AddListener (SoundChange);
        closeBtn.onClick.AddListener (CloseBtnClick);
        exchangeBtn.onClick.AddListener(ExchangeBtnClick);
        stroyBtn.onClick.AddListener(StroyBtnClick);
        loadingBtn.onClick.AddListener(LoadingBtnClick);
        weiXinBtn.onClick.AddListener(WeiXinBtnClick);
        // Both link buttons start hidden; UpdateUi decides per channel whether they show.
        weiXinBtn.gameObject.SetActive (false);
        phoneBtn.onClick.AddListener(PhoneBtnClick);
        phoneBtn.gameObject.SetActive (false);
        backBtn.onClick.AddListener(BackBtnClick);
        weiXinLinkText.gameObject.SetActive (false);
        phoneLinkText.gameObject.SetActive (false);
        weiXinLinkText.text = MyGirl.language.ykq.GameSet (24, null);
        phoneLinkText.text = MyGirl.language.ykq.GameSet (23, null);
        stroy.Init ();
        exchange.Init ();
        loading.Init ();
        phoneRegister.Init ();
        // The exchange and loading buttons appear only when the base config exists and its
        // isExchange is 1.
        ConfigDefYKQ.YKQBase ykqData = MyGirl.configMgr.ykq.GetYKQBase ();
        if (ykqData != null && ykqData.isExchange == 1)
        {
            exchangeBtn.gameObject.SetActive (true);
            loadingBtn.gameObject.SetActive (true);
        } else
        {
            exchangeBtn.gameObject.SetActive (false);
            loadingBtn.gameObject.SetActive (false);
        }
        // Hide also closes the stroy, exchange and loading children, but not phoneRegister.
        Hide ();
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        Hide ();
        // Restores the effects that Show turned off.
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect (true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect (true);
    }

    void ExchangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        exchange.Show ();
    }

    void StroyBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        // Looks up the config for the current stroy id; without it, nothing opens.
        ConfigDefYKQ.YKQBase ykqData = MyGirl.configMgr.ykq.GetBase (MyGirl.dataMgr.stroy.GetStroyID ());
        if (ykqData != null)
        {
            stroy.Show (ykqData.stroyReset);
        }
    }

    void LoadingBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        // The confirmation opens only when some remaining resources are left. Otherwise the
        // GameSet(1) tip is shown.
        if (MyGirl.loadingMgr.loadingRes.GetResidueResSize () > 0)
        {
            loading.Show ();
        } else
        {
            MyGirl.sceneMgr.tip.OpenTip (MyGirl.language.ykq.GameSet (1, null), true);
        }
    }

    void WeiXinBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        // Linking is sent only when the login type is WeiXin, using that account's nickname and
        // unionid.
        if (MyGirl.dataMgr.login.IsLoginTypeWeiXin ())
        {
            WeiXinUserInfo info = MyGirl.dataMgr.account.GetWeiXinUserInfo ();
            MyGirl.commandMgr.ykq.LinkWeiXin (info.nickname, info.unionid);
        } else
        {
            MyGirl.sceneMgr.tip.OpenTip (MyGirl.language.ykq.GameSet (2, null), true);
        }
    }

    void PhoneBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        phoneRegister.Show ();
    }

    void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        // On the normal channel the quit request is sent directly behind a wait mask. Other
        // channels first log out through the jq SDK, and SDKLogoutComplete then sends the same
        // quit. If the SDK is absent or not initialized, the click does nothing.
        if (MyGirl.dataMgr.login.GetChannel () == DataLoginDef.PLATFORM_TYPE_NORMAL)
        {
            MyGirl.sceneMgr.waitMask.Open (MyGirl.language.ykq.GameSet (3, null));
            MyGirl.commandMgr.ykq.QuitGame ();
        } else if (MyGirl.dataMgr.login.GetChannel () != DataLoginDef.PLATFORM_TYPE_NORMAL && MyGirl.sdkMgr.jq != null && MyGirl.sdkMgr.jq.IsInit ())
        {
            MyGirl.sdkMgr.jq.Logout ();
        }
    }

    /// <summary>
    /// Each slider move saves the new value and calls UpdateVol so the change is heard at once.
    /// </summary>
    void MusicChange(float _value)
    {
        musicVol = _value;
        MyGirl.dataMgr.sound.SetMusicVol (musicVol);
        MyGirl.sound.UpdateVol ();
    }

    void SoundChange(float _value)
    {
        soundVol = _value;
        MyGirl.dataMgr.sound.SetSoundVol (soundVol);
        MyGirl.sound.UpdateVol ();
    }

    public void Show()
    {
        // The effects are turned off first; CloseBtnClick turns them back on.
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect ();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect ();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        MyGirl.sceneMgr.waitMask.SetData(transform, 0);
        MyGirl.sceneMgr.waitMask.Clear ();
        gameObject.SetActive (true);
        UpdateUi ();
    }

    public void Hide()
    {
        gameObject.SetActive (false);
        stroy.Hide ();
        exchange.Hide ();
        loading.Hide ();
    }

    public void UpdateUi()
    {
        // Non-normal channels hide every link control. On the normal channel, a flag of 1 shows
        // the "linked" text; any other value shows the button.
        if (MyGirl.dataMgr.login.GetChannel () != DataLoginDef.PLATFORM_TYPE_NORMAL)
        {
            weiXinBtn.gameObject.SetActive (false);
            weiXinLinkText.gameObject.SetActive (false);
            phoneBtn.gameObject.SetActive (false);
            phoneLinkText.gameObject.SetActive (false);
        } else
        {
            if (MyGirl.sceneMgr.ykq.data.role.isLinkWeiXin == 1)
            {
                weiXinBtn.gameObject.SetActive (false);
                weiXinLinkText.gameObject.SetActive (true);
            } else
            {
                weiXinBtn.gameObject.SetActive (true);
                weiXinLinkText.gameObject.SetActive (false);
            }
            if (MyGirl.sceneMgr.ykq.data.role.isLinkPhone == 1)
            {
                phoneBtn.gameObject.SetActive (false);
                phoneLinkText.gameObject.SetActive (true);
            } else
            {
                phoneBtn.gameObject.SetActive (true);
                phoneLinkText.gameObject.SetActive (false);
            }
        }
    }

    public void QuitGameComplete()
    {
        // The back-to-login flag is set before the session closes.
        MyGirl.dataMgr.login.SetIsBackToSceneLogin (true);
        MyGirl.commandMgr.ykq.SessionClose ();
    }

    public void QuitGameFail()
    {
        // Removes the wait mask opened by BackBtnClick or SDKLogoutComplete.
        MyGirl.sceneMgr.waitMask.Clear ();
    }

    public void LinkWeiXinComplete()
    {
        MyGirl.sceneMgr.tip.OpenTip (MyGirl.language.ykq.GameSet (4, null), true);
    }

    public void LinkWeiXinFail(int _result)
    {
        MyGirl.sceneMgr.ykq.ui.errorTip.LinkWeiXinFail (_result);
    }

    public void SDKLogoutComplete()
    {
        MyGirl.sceneMgr.waitMask.Open (MyGirl.language.ykq.GameSet (3, null));
        MyGirl.commandMgr.ykq.QuitGame ();
    }
}

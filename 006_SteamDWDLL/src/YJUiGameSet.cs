/*
 * Drives the settings panel. Init fills its labels and player ID, wires the buttons, loads the
 * stored music and sound volumes into two sliders, and then hides the panel until Open is called.
 * Moving a slider writes the new volume to the sound data store and asks the sound player to apply
 * it at once. Init hides three of the buttons, and two of their handlers only play the click
 * sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class YJUiGameSet : MonoBehaviour
{
    public Text titleText;
    public Text musicTitleText;
    public Text soundTitleText;
    public Text IDText;
    public Button closeBtn;
    public Button stroyBtn;
    public Button downloadBtn;
    public Button exchangeBtn;
    public Button logoutBtn;
    public Slider musicSlider;
    public Slider soundSlider;
    public Text linkedWeiXinText;
    public Text linkedPhoneText;

    float musicVol;
    float soundVol;

    public void Init()
    {
        titleText.text = "設置";
        musicTitleText.text = "音樂";
        soundTitleText.text = "音效";
        IDText.text = "ID:" + MyGirl.sceneMgr.yj.data.role.playerID;

        closeBtn.onClick.AddListener(CloseBtnClick);
        stroyBtn.onClick.AddListener(StroyBtnClick);
        stroyBtn.gameObject.SetActive(false);
        downloadBtn.onClick.AddListener(DownloadBtnClick);
        downloadBtn.gameObject.SetActive(false);
        exchangeBtn.onClick.AddListener(ExchangeBtnClick);
        exchangeBtn.gameObject.SetActive(false);
        logoutBtn.onClick.AddListener(LogoutBtnClick);

        // A volume with no stored value starts at 1.0, and that default is not written back to the
        // store here.
        if (MyGirl.dataMgr.sound.IsHaveMusicVol())
        {
            musicVol = MyGirl.dataMgr.sound.GetMusicVol();
        }
        else
        {
            musicVol = 1.0f;
        }
        if (MyGirl.dataMgr.sound.IsHaveSoundVol())
        {
            soundVol = MyGirl.dataMgr.sound.GetSoundVol();
        }
        else
        {
            soundVol = 1.0f;
        }
        // The slider values are set before the listeners are added, so filling in the stored
        // volumes does not fire MusicChange or SoundChange and write them straight back.
        musicSlider.value = musicVol;
        musicSlider.onValueChanged.AddListener(MusicChange);
        soundSlider.value = soundVol;
        soundSlider.onValueChanged.AddListener(SoundChange);
        
        Close();
    }

    public void Clear()
    {
    }

    #region

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    void StroyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
    }

    void DownloadBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
    }

    void ExchangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // This opens the exchange view through the index UI, although Init hides this button.
        MyGirl.sceneMgr.yj.ui.index.exchange.Open();
    }
    
    /// <summary>
    /// The wait mask opens only when a logout starts, and nothing in this class closes it. Channel 1 quits
    /// through a game command; other channels log out through the jq SDK only if it exists and is
    /// initialised.
    /// </summary>
    void LogoutBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.dataMgr.login.GetChannel() == DataLoginDef.PLATFORM_TYPE_NORMAL)
        {
            MyGirl.sceneMgr.waitMask.Open("登出中");
            MyGirl.commandMgr.yj.QuitGame();
        }
        else
        {
            if (MyGirl.sdkMgr.jq != null && MyGirl.sdkMgr.jq.IsInit())
            {
                MyGirl.sceneMgr.waitMask.Open("登出中");
                MyGirl.sdkMgr.jq.Logout();
            }
        }
    }
    
    void MusicChange(float _value)
    {
        // The field, the data store and the live volume are updated together on every slider move,
        // so the panel and the playing audio stay in step.
        musicVol = _value;
        MyGirl.dataMgr.sound.SetMusicVol(musicVol);
        MyGirl.sound.UpdateVol();
    }
    
    void SoundChange(float _value)
    {
        soundVol = _value;
        MyGirl.dataMgr.sound.SetSoundVol(soundVol);
        MyGirl.sound.UpdateVol();
    }

    #endregion

    /// <summary>
    /// Only the ID label is refreshed, for when the player ID changes after Init.
    /// </summary>
    public void UpdateUi()
    {
        IDText.text = "ID:" + MyGirl.sceneMgr.yj.data.role.playerID;
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}

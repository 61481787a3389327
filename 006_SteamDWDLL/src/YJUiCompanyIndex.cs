/*
 * Drives the company main page: the heroine's level, experience bar, bonus range and level-up
 * cost, a preview video player and four voice buttons. It also has buttons that open the gift,
 * character, wardrobe and shop views. Init wires each button and adds its own AudioSource. Open
 * resets the fields, redraws them from the heroine's data and starts the video of the wardrobe's
 * current item. The voice buttons read the wardrobe's selected item, and the wardrobe also calls
 * PlayWardrobeVideo when a selection or a load finishes. Close clears the texts and hides the
 * video before deactivating the page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class YJUiCompanyIndex : MonoBehaviour
{
    public MyRawImgVideoPlayer videoPlayer;
    public Button backBtn;
    public YJUiMyInfo myInfo;

    public Text levelText;
    public Image expBar;
    public Text expText;
    public Button flowerBtn;
    public Text addText;
    public Text levelUpMoneyText;
    public Button levelUpBtn;
    public Button girlBtn;
    public Button wardrobeBtn;

    public Button audioBtn0;
    public Button audioBtn1;
    public Button audioBtn2;
    public Button audioBtn3;

    public Text levelTitleText;
    public Text addTitleText;

    private AudioSource audioSource;

    /// <summary>
    /// Init should run once, because each call registers the click listeners again and adds another
    /// AudioSource to this object.
    /// </summary>
    public void Init()
    {
        levelTitleText.text = "顏佳Lv : ";
        addTitleText.text = "額外收益增加";
        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.PIECE);
        // The player is set up for URL sources and stopped here. PlayWardrobeVideo supplies the
        // path later.
        videoPlayer.Init(VideoSource.Url);
        videoPlayer.SetIsUpdateCheckEnd(false);
        videoPlayer.Stop();
        backBtn.onClick.AddListener(BackBtnClick);
        flowerBtn.onClick.AddListener(FlowerBtnClick);
        levelUpBtn.onClick.AddListener(levelUpBtnClick);
        girlBtn.onClick.AddListener(GirlBtnClick);
        wardrobeBtn.onClick.AddListener(WardrobeBtnClick);
        audioBtn0.onClick.AddListener(Audio0BtnClick);
        audioBtn1.onClick.AddListener(Audio1BtnClick);
        audioBtn2.onClick.AddListener(Audio2BtnClick);
        audioBtn3.onClick.AddListener(Audio3BtnClick);

        // Volume is taken from the music setting here and again before each clip in
        // PlayWardrobeAudio, so a changed setting applies to the next clip played.
        audioSource = this.gameObject.AddComponent<AudioSource>();
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        audioSource.loop = false;

        this.Clear();
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.COMPANY);
    }

    private void FlowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        int count = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().flowerItemID);
        // With at least one flower item, the use panel opens for that item and the heroine. With
        // none, a confirm tip offers the shop instead.
        if (count > 0)
        {
            MyGirl.sceneMgr.yj.ui.company.equipUse.Open();
            MyGirl.sceneMgr.yj.ui.company.equipUse.SetExpData(MyGirl.configMgr.yj.GetBase().flowerItemID, MyGirl.configMgr.yj.GetBase().heroineID);
        }
        else
        {
            ConfigDefYJ.YJEquip itemData = MyGirl.configMgr.yj.GetEquip(MyGirl.configMgr.yj.GetBase().flowerItemID);
            // This fallback message is used when the item has no config entry. When an entry
            // exists, the item's own name is put into the message.
            string textInfo = "妳還沒有永生花，要去商城購買嗎？";
            if (itemData != null)
            {
                textInfo = "妳還沒有" + itemData.name + ",要去商城購買嗎？";
            }
            // The OK callback is assigned before the tip opens, so the confirm button leads to the
            // equipment shop and closes this page.
            MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = HaventExpEquipTipOkBtnClick;
            MyGirl.sceneMgr.yj.ui.tip.Open2(textInfo);
        }
    }

    private void levelUpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.characterLevelUp(MyGirl.configMgr.yj.GetBase().heroineID);
    }

    private void GirlBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Acts as a toggle. Opening the character view also closes the wardrobe and hides this
        // page, while a second press only closes the character view.
        if (!MyGirl.sceneMgr.yj.ui.company.character.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.yj.ui.company.character.Open();
            MyGirl.sceneMgr.yj.ui.company.wardrobe.Close();
            this.Close();
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.company.character.Close();
        }
    }

    private void WardrobeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (!MyGirl.sceneMgr.yj.ui.company.wardrobe.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.yj.ui.company.wardrobe.Open();
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.company.wardrobe.Close();
        }
    }

    private void Audio0BtnClick()
    {
        // Each voice button plays nothing when no wardrobe item is selected. The four buttons
        // differ only in which audio name they take from the item.
        if (MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem() != null)
        {
            string audio0 = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem().GetAudio0();
            this.PlayWardrobeAudio(audio0);
        }
    }

    private void Audio1BtnClick()
    {
        if (MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem() != null)
        {
            string audio1 = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem().GetAudio1();
            this.PlayWardrobeAudio(audio1);
        }
    }

    private void Audio2BtnClick()
    {
        if (MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem() != null)
        {
            string audio2 = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem().GetAudio2();
            this.PlayWardrobeAudio(audio2);
        }
    }

    private void Audio3BtnClick()
    {
        if (MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem() != null)
        {
            string audio3 = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem().GetAudio3();
            this.PlayWardrobeAudio(audio3);
        }
    }

    private void HaventExpEquipTipOkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.COMPANY);
    }

    public void Clear()
    {
        levelText.text = "0";
        expText.text = "0/0";
        addText.text = "0%";
        levelUpMoneyText.text = "x0";
        videoPlayer.Stop();
        videoPlayer.gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
        this.UpdateRoleInfo();
        YJDataCharacterItem characterData = MyGirl.sceneMgr.yj.data.character.GetHeroineCharacter();
        if (characterData != null)
        {
            ConfigDefYJ.YJCharacter data = MyGirl.configMgr.yj.GetCharacter(characterData.ID);
            if (data != null)
            {
                levelText.text = "" + characterData.level;
                // The bonus range comes from the level-up entry whose level equals the current
                // level, and config values are in tenths of a percent: minTotal 25 and maxTotal 50
                // show "2.5% ~ 5%". If no entry matches, the text keeps the "0%" set by Clear.
                for (int i = 0; i < data.levelUplist.Count; i++)
                {
                    if (data.levelUplist[i].level == characterData.level)
                    {
                        addText.text = (data.levelUplist[i].minTotal / 10f) + "% ~ " + (data.levelUplist[i].maxTotal / 10f) + "%";
                        break;
                    }
                }
            }
            ConfigDefYJ.YJMainLevel mainLevel = MyGirl.configMgr.yj.GetMainLevel(characterData.level);
            // The cost shown is the gold of the current level's entry. mainLevel is used without a
            // null check, so every reachable level needs a config row.
            levelUpMoneyText.text = "x" + mainLevel.mainGold;
            // Level 1 shows raw experience against that level's totalExp, and the max level shows
            // MAX with a full bar.
            if (characterData.level == 1)
            {
                expText.text = "" + characterData.exp + "/" + mainLevel.totalExp;
                float fill = (float)characterData.exp / (float)mainLevel.totalExp;
                if (fill > 1f)
                {
                    fill = 1f;
                }
                expBar.fillAmount = fill;
            }
            else if (characterData.level > 1 && characterData.level >= MyGirl.configMgr.yj.GetMainLevelMax())
            {
                expBar.fillAmount = 1f;
                expText.text = "MAX";
            }
            else if (characterData.level > 1)
            {
                // totalExp is treated as a running total, so progress within the level is
                // experience minus the previous level's total. For example, exp 350 with a
                // previous total of 300 and mainExp 200 shows "50/200" with fill 0.25. The fill is
                // capped at 1 but not floored at 0.
                ConfigDefYJ.YJMainLevel preMainLevel = MyGirl.configMgr.yj.GetMainLevel(characterData.level - 1);
                expText.text = "" + (characterData.exp - preMainLevel.totalExp) + "/" + mainLevel.mainExp;
                float fill = (float)(characterData.exp - preMainLevel.totalExp) / (float)mainLevel.mainExp;
                if (fill > 1f)
                {
                    fill = 1f;
                }
                expBar.fillAmount = fill;
            }
        }
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    public void Open()
    {
        // Clear runs before UpdateUi, so any value that UpdateUi does not reach shows its zero
        // default instead of stale data.
        this.Clear();
        this.UpdateUi();
        this.gameObject.SetActive(true);
        // GetVideoItem may select an item on the wardrobe itself, which can start a resource load
        // or play the preview before the call below.
        YJUiCompanyWardrobeItem videoItem = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetVideoItem();
        if (videoItem != null)
        {
            PlayWardrobeVideo(videoItem.GetWardrobeVideoName());
        }
        else
        {
            videoPlayer.Stop();
            videoPlayer.gameObject.SetActive(false);
        }
    }

    public void Close()
    {
        this.Clear();
        this.gameObject.SetActive(false);
    }

    public void PlayWardrobeVideo(string _videoName)
    {
        string path = MyGirl.resourcesMgr.load.GetVideo(_videoName);
        // An empty path means no video resource was returned, so the player is stopped and hidden.
        if (!string.IsNullOrEmpty(path))
        {
            videoPlayer.gameObject.SetActive(true);
            // When the path matches the current source, Play only resumes it, without stopping or
            // resetting the source.
            if (!videoPlayer.IsSameUrl(path))
            {
                videoPlayer.Stop();
                videoPlayer.SetUrlTime(path, true);
                videoPlayer.Play();
            }
            else
            {
                videoPlayer.Play();
            }
        }
        else
        {
            videoPlayer.Stop();
            videoPlayer.gameObject.SetActive(false);
        }
    }

    private void PlayWardrobeAudio(string _audioName)
    {
        // The clip is looked up as a bundle keyed by the audio name and loaded from it under that
        // same name. With no bundle, nothing changes and any current clip keeps playing.
        AssetBundle audio = MyGirl.resourcesMgr.load.GetResources(_audioName);
        if (audio != null)
        {
            // The current clip is stopped before the swap, so a new voice line cuts off the
            // previous one.
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
            audioSource.clip = audio.LoadAsset<AudioClip>(_audioName);
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play();
        }
    }
}

/*
 * Runs the wardrobe panel. Show spawns a video player and a grid of outfit entries from the
 * wardrobe config, then selects the entry matching the role's current background, or else the
 * first entry. Selecting or using an entry asks the loading manager whether its preview video, its
 * four audio clips or a background video must be downloaded first. If so, a tip showing the size
 * opens, and its OK button starts the load; the completion callback then plays the preview or
 * sends the change-background command. Run must be fed the frame time so the change effect and the
 * selection throttle can expire. Clear destroys what Show created and resets the shared state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// 衣柜界面；
/// </summary>
public class YKQUiWardrobe : MonoBehaviour
{
    /// <summary>
    /// Init and UpdateUi here forward to this child's own Init and UpdateUi.
    /// </summary>
    public YKQUiWardrobeMyInfo myInfo;
    public Image bgImg;
    public Button backBtn;
    public ScrollRect scroll;
    /// <summary>
    /// The four audio buttons map to the selected entry's GetAudio0 to GetAudio3 and do nothing
    /// while no entry is selected.
    /// </summary>
    public Button audioBtn0;
    public Button audioBtn1;
    public Button audioBtn2;
    public Button audioBtn3;

    /// <summary>
    /// Content size is captured in Init before any entry is built, so Clear can shrink the content
    /// back after CreateListItem has enlarged it.
    /// </summary>
    private float scrollWidth; //scroll的宽度;
    private float scrollHeight; //scroll的高度;
    /// <summary>
    /// Created in Show from a prefab and destroyed in Clear, so it exists only while the panel is
    /// open and the prefab is present.
    /// </summary>
    private MyRawImgVideoPlayer videoPlayer; //视频播放器;
    /// <summary>
    /// Holds the entries built by CreateListItem, in config order; Clear destroys their objects and
    /// empties the list.
    /// </summary>
    private List<YKQUiWardrobeListItem> itemList = new List<YKQUiWardrobeListItem>(); //列表;

    private const float VIDEO_PLAYER_WIDTH = 405f; //视频的宽度;
    private const float VIDEO_PLAYER_HEIGHT = 720f; //视频的高度;
    /// <summary>
    /// Shared by the video player and the change effect so the effect sits over the video; a
    /// Vector3 cannot be const, so this is an instance field.
    /// </summary>
    private Vector3 VIDEO_PLAYER_POS = new Vector3(-438f, 0f, 0f); //视频的坐标;
    private const int COL = 3; //列数;
    /// <summary>
    /// Set by SelectItem and ChangeIndexBgAndItemVideo; the audio buttons and the loading callbacks
    /// read their file names from it.
    /// </summary>
    private YKQUiWardrobeListItem currentItem; //当前选择的物品;
    private AudioSource audioSource; //音频播放器;

    /// <summary>
    /// Together with playVideoName, holds the requested background between the download prompt and
    /// its callbacks, because the tip's OK handler and the loading callbacks take no arguments.
    /// </summary>
    private int changeIndexBgID; //更换的背景ID;
    private string playVideoName; //更换的背景视频名;

    /// <summary>
    /// At most one effect exists: CreateChangeEffect destroys the previous one, Run destroys it
    /// CHANGE_EFFECT_TIME seconds after startChangeEffectTime, and Clear destroys it at once.
    /// </summary>
    private GameObject changeEffect; //更换衣服的特效;
    private float startChangeEffectTime; //开始更换衣服的特效的时间;
    private const float CHANGE_EFFECT_TIME = 3f; //更换衣服的特效持续时间;

    /// <summary>
    /// Holds the Time.time of the last accepted SelectItem call, not a duration; 0 means selection
    /// is open, and Run resets it to 0 once the configured wardrobeSelectInterval has passed.
    /// </summary>
    private float itemSelectInterval; //子项选择的间隔时间;

    /// <summary>
    /// 初始化;
    /// </summary>
    public void Init()
    {
        //添加音频播放器;
        audioSource = gameObject.AddComponent<AudioSource>();
        //设置音量;
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        // Looping is off so each voice clip plays once per click.
        audioSource.loop = false;

        scrollWidth = scroll.content.rect.width;
        scrollHeight = scroll.content.rect.height;
        startChangeEffectTime = 0f;
        itemSelectInterval = 0f;

        myInfo.Init();
        backBtn.onClick.AddListener(BackBtnClick);
        audioBtn0.onClick.AddListener(AudioBtn0Click);
        audioBtn1.onClick.AddListener(AudioBtn1Click);
        audioBtn2.onClick.AddListener(AudioBtn2Click);
        audioBtn3.onClick.AddListener(AudioBtn3Click);

        // Clear uses audioSource, so it must come after the AddComponent above; Hide then clears
        // again and deactivates the panel.
        Clear();
        Hide();
    }

    /// <summary>
    /// 播放音频0按钮点击事件;
    /// </summary>
    private void AudioBtn0Click()
    {
        if (currentItem != null)
        {
            PlayAudio(currentItem.GetAudio0());
        }
    }

    /// <summary>
    /// 播放音频1按钮点击事件;
    /// </summary>
    private void AudioBtn1Click()
    {
        if (currentItem != null)
        {
            PlayAudio(currentItem.GetAudio1());
        }
    }

    /// <summary>
    /// 播放音频2按钮点击事件;
    /// </summary>
    private void AudioBtn2Click()
    {
        if (currentItem != null)
        {
            PlayAudio(currentItem.GetAudio2());
        }
    }

    /// <summary>
    /// 播放音频3按钮点击事件;
    /// </summary>
    private void AudioBtn3Click()
    {
        if (currentItem != null)
        {
            PlayAudio(currentItem.GetAudio3());
        }
    }

    /// <summary>
    /// 返回按钮点击事件;
    /// </summary>
    private void BackBtnClick()
    {
        // Resumes the index background video and re-checks live data and the guide. It also
        // switches the love and power button effects back on, which Show turned off.
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    /// <summary>
    /// 逻辑;
    /// </summary>
    public void Run(float _time)
    {
        // Both timers compare _time against stamps taken from Time.time, so the caller must pass
        // the same clock. Example: an effect created at 10.0 is destroyed on the first Run with
        // _time of 13.0 or more.
        if (changeEffect != null && _time - startChangeEffectTime >= CHANGE_EFFECT_TIME)
        {
            GameObject.DestroyImmediate(changeEffect);
            changeEffect = null;
            startChangeEffectTime = 0f;
        }

        // The itemSelectInterval != 0 check skips the config lookup while no throttle runs.
        // Example: with wardrobeSelectInterval 0.5 and a selection at 20.0, SelectItem ignores
        // clicks until a Run at 20.5 or later resets the stamp.
        if (itemSelectInterval != 0f && _time - itemSelectInterval >= MyGirl.configMgr.ykq.GetYKQBase().wardrobeSelectInterval)
        {
            itemSelectInterval = 0f;
        }
    }

    /// <summary>
    /// 显示衣柜界面;
    /// </summary>
    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        MyGirl.sceneMgr.waitMask.SetData(transform);
        MyGirl.sceneMgr.waitMask.Clear();
        
        //加载视频播放器;
        if (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null)
        {
            // The player is parented to this panel and moved to sibling index 0, so it is drawn
            // first, behind the other children; VideoPlayerPrepare later moves bgImg below it.
            var obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, transform) as GameObject;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = VIDEO_PLAYER_POS;
            obj.transform.SetSiblingIndex(0);
            videoPlayer = obj.GetComponent<MyRawImgVideoPlayer>();
            // Hooks VideoPlayerPrepare as the prepare callback. PlayItemVideo calls Play itself
            // only when the URL is unchanged, so playback of a new URL relies on this callback;
            // Stop and Hide keep the player blank until then.
            videoPlayer.Init(VideoSource.Url);
            videoPlayer.prepareFun = VideoPlayerPrepare;
            videoPlayer.Stop();
            videoPlayer.Hide();
            // Sizes the displayed video image to 405 by 720.
            videoPlayer.videoImg.rectTransform.sizeDelta = new Vector2(VIDEO_PLAYER_WIDTH, VIDEO_PLAYER_HEIGHT);
        }

        gameObject.SetActive(true);
        // The entries must exist before the selection loop below.
        CreateListItem();
        //如果有子项，那么当前选择项显示为首个子项;
        if (itemList != null && itemList.Count > 0)
        {
            // SelectItem accepts only the first call until Run clears its throttle. When an entry
            // matches the role's indexBgID, that call wins and the SelectItem(itemList[0]) on the
            // last pass is dropped; with no match the first entry is selected. Example: with 5
            // entries and a match at index 2, index 2 is selected at i = 2 and the call at i = 4
            // is ignored.
            for (int i = 0; i < itemList.Count; ++i)
            {
                //默认选择中当前使用的衣服;
                if (itemList[i].GetVideoID() == MyGirl.sceneMgr.ykq.data.role.indexBgID)
                {
                    SelectItem(itemList[i]);
                }

                //其次选择首个衣服;
                if (i == itemList.Count - 1)
                {
                    SelectItem(itemList[0]);
                }
            }
        }
    }

    /// <summary>
    /// 隐藏衣柜界面;
    /// </summary>
    public void Hide()
    {
        // Clear runs first so the video player, entries, effect and audio are gone before the
        // panel is deactivated; the index background video resumes behind it.
        Clear();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 解锁衣服失败;
    /// </summary>
    /// <param name="_result"></param>
    public void UnlockWardrobeFail(int _result)
    {
        // The error tip opens first, then its OK handler is replaced for codes that lead to the
        // shop. Codes -3 and -6 open the shop with Show(true) and -5 with Show(false, true), the
        // same arguments MyInfo's diamond and money buttons use. Other codes leave okBtnClickFun
        // unchanged here.
        MyGirl.sceneMgr.ykq.ui.errorTip.UnlockWardrobeFail(_result);
        if (_result == -3 ||
            _result == -6)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = UnlockFailTipOkBtnClickRMB;
        }
        else if (_result == -5)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = UnlockFailTipOkBtnClickMoney;
        }
    }

    /// <summary>
    /// 当掉钻确定按钮点击事件;
    /// </summary>
    private void UnlockFailTipOkBtnClickRMB()
    {
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true);
    }

    /// <summary>
    /// 当掉钱确定按钮点击事件;
    /// </summary>
    private void UnlockFailTipOkBtnClickMoney()
    {
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true);
    }

    /// <summary>
    /// 创建列表项;
    /// </summary>
    private void CreateListItem()
    {
        // Layout state: col counts the entries in the current row, and x and y give the next local
        // position (rows start at x = 50 and step down in y). distance is the gap, and contentY
        // totals the height needed.
        var list = MyGirl.configMgr.ykq.GetWardrobeList();
        if (list != null && MyGirl.sceneMgr.ykq.resources.wardrobeListItem != null)
        {
            int col = 0;
            float x = 50f;
            float y = 0f;
            float distance = 40f;
            float contentY = 0f;
            for (int i = 0; i < list.Count; ++i)
            {
                var listItemObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.wardrobeListItem, scroll.content) as GameObject;
                listItemObj.transform.localScale = Vector3.one;
                listItemObj.transform.localPosition = new Vector3(x, y, 0f);
                var item = listItemObj.GetComponent<YKQUiWardrobeListItem>();
                item.Init();
                item.SetData(list[i]);
                itemList.Add(item);
                ++col;
                //计算出content的高度;
                if (contentY == 0f)
                {
                    // The first entry adds one row height, and every completed row of COL entries
                    // then adds another row plus the gap. Example: with GetHeight 265, gap 40 and
                    // 4 entries, contentY is 265 after the first entry and 570 after the third,
                    // which fits two rows (265 + 40 + 265).
                    contentY += item.GetHeight();
                }

                if (col < COL)
                {
                    x += item.GetWidth() + distance;
                }
                else
                {
                    // After the third entry in a row, the row wraps: x returns to 50 and y drops
                    // by a row height plus the gap.
                    col = 0;
                    x = 50f;
                    y -= item.GetHeight() + distance;
                    contentY += item.GetHeight() + distance;
                }
            }

            //如果content的高度大于scroll的content，那么设置content;
            if (contentY > scroll.content.rect.height)
            {
                // This only ever grows the content; the width stays at the size cached in Init,
                // and Clear restores the original height.
                scroll.content.sizeDelta = new Vector2(scrollWidth, contentY);
            }
        }
    }

    /// <summary>
    /// 刷新界面;
    /// </summary>
    public void UpdateUi()
    {
        // Each entry re-reads its own config by ID, so entries keep their grid positions.
        myInfo.UpdateUi();
        for (int i = 0; i < itemList.Count; ++i)
        {
            itemList[i].UpdateUi();
        }
    }

    /// <summary>
    /// 清除界面;
    /// </summary>
    public void Clear()
    {
        scroll.content.transform.localPosition = Vector3.zero;
        scroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);
        if (videoPlayer != null)
        {
            // DestroyImmediate removes the objects within this call, so a Show that follows in the
            // same frame builds on an empty panel.
            GameObject.DestroyImmediate(videoPlayer.gameObject);
            videoPlayer = null;
        }

        //销毁所有item;
        for (int i = 0; i < itemList.Count; ++i)
        {
            GameObject.DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        if (changeEffect != null)
        {
            GameObject.DestroyImmediate(changeEffect);
            changeEffect = null;
        }

        currentItem = null;
        changeIndexBgID = 0;
        playVideoName = string.Empty;
        startChangeEffectTime = 0f;
        audioSource.Stop();
        audioSource.clip = null;
        // Resetting the throttle lets Show's first SelectItem go through at once.
        itemSelectInterval = 0f;
    }

    /// <summary>
    /// 选择子项;
    /// </summary>
    /// <param name="_item"></param>
    public void SelectItem(YKQUiWardrobeListItem _item)
    {
        // Calls during the throttle window are dropped entirely, while a repeat click on the entry
        // that is already current still starts a new window.
        if (itemSelectInterval == 0f)
        {
            itemSelectInterval = Time.time;
            if (currentItem != _item)
            {
                // currentItem changes before any download, so the audio buttons and LoadingRes
                // already use the new entry while the prompt is open.
                currentItem = _item;

                //先判断是否需要下载;
                var playVideoList = new List<string>();
                playVideoList.Add(currentItem.GetPlayVideoName());

                var audioList = new List<string>();
                audioList.Add(currentItem.GetAudio0());
                audioList.Add(currentItem.GetAudio1());
                audioList.Add(currentItem.GetAudio2());
                audioList.Add(currentItem.GetAudio3());
                // Checks the preview video plus all four audio clips. When a pending download of
                // positive size is reported, a tip with the size opens and its OK runs LoadingRes;
                // otherwise the preview plays now.
                if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(playVideoList, audioList))
                {
                    //弹出提示框;
                    var downloadSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                    if (downloadSize > 0f)
                    {
                        var tipList = new List<string>() { downloadSize.ToString() };
                        MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, tipList));
                        MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                    }
                }
                else
                {
                    PlayItemVideo(currentItem.GetPlayVideoName());
                }
            }
        }
    }

    /// <summary>
    /// 加载资源;
    /// </summary>
    private void LoadingRes()
    {
        // Rebuilds the same video and audio lists from currentItem, because the tip's OK handler
        // takes no arguments.
        var playVideoList = new List<string>();
        playVideoList.Add(currentItem.GetPlayVideoName());

        var audioList = new List<string>();
        audioList.Add(currentItem.GetAudio0());
        audioList.Add(currentItem.GetAudio1());
        audioList.Add(currentItem.GetAudio2());
        audioList.Add(currentItem.GetAudio3());
        // The callbacks are set on the shared loading panel before loading starts, so this load's
        // completion plays the preview and its failure shows a tip.
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoadingWardrobeRes(playVideoList, audioList);
    }

    /// <summary>
    /// 加载资源完成回调;
    /// </summary>
    private void LoadingResComplete()
    {
        PlayItemVideo(currentItem.GetPlayVideoName());
    }

    /// <summary>
    /// 加载资源失败回调;
    /// </summary>
    private void LoadingResFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15));
    }

    /// <summary>
    /// 播放子项视频;
    /// </summary>
    /// <param name="_videoName"></param>
    public void PlayItemVideo(string _videoName)
    {
        // The change effect is recreated on every call, even when the URL below is empty.
        CreateChangeEffect();

        var url = MyGirl.resourcesMgr.load.GetVideo(_videoName);
        if (!string.IsNullOrEmpty(url))
        {
            videoPlayer.Show();

            //如果不是相同的url，那么重新播放;
            if (videoPlayer.IsSameUrl(url) == false)
            {
                // A new URL is stopped and set, and playback then comes from VideoPlayerPrepare;
                // the same URL simply resumes with Play.
                videoPlayer.Stop();
                videoPlayer.SetUrlTime(url);
            }
            else
            {
                videoPlayer.Play();
            }
        }
    }

    /// <summary>
    /// 视频播放器播放前回调;
    /// </summary>
    private void VideoPlayerPrepare(long _frame)
    {
        // Moving bgImg to sibling index 0 pushes the video player above it in draw order before
        // playback starts.
        bgImg.transform.SetSiblingIndex(0);
        videoPlayer.Play();
    }

    /// <summary>
    /// 播放音频;
    /// </summary>
    /// <param name="_audioName"></param>
    private void PlayAudio(string _audioName)
    {
        // The resource looked up by the audio name must hold an AudioClip of that same name; when
        // the lookup gives null, nothing changes and any current clip keeps playing.
        var ab = MyGirl.resourcesMgr.load.GetResources(_audioName);
        if (ab != null)
        {
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
            audioSource.clip = ab.LoadAsset<AudioClip>(_audioName);
            // Volume is re-read on every play so a changed music volume setting applies.
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play();
        }
    }

    /// <summary>
    /// 更换主界面背景;
    /// </summary>
    /// <param name="_ID"></param>
    /// <param name="_videoName"></param>
    public void ChangeIndexBg(int _ID, string _videoName)
    {
        // Empty names are ignored; the ID and name are stored for LoadingBg and LoadingBgComplete,
        // which take no arguments.
        if (!string.IsNullOrEmpty(_videoName))
        {
            changeIndexBgID = _ID;
            playVideoName = _videoName;
            //先判断是否需要下载;
            var playVideoList = new List<string>();
            playVideoList.Add(playVideoName);
            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(playVideoList))
            {
                //弹出提示框;
                var downloadSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                if (downloadSize > 0f)
                {
                    var tipList = new List<string>() { downloadSize.ToString() };
                    MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, tipList));
                    MyGirl.sceneMgr.tip.okBtnClickFun = LoadingBg;
                }
            }
            else
            {
                // With nothing to download, the change command is sent at once.
                MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
            }
        }
    }

    /// <summary>
    /// 加载其他背景图资源;
    /// </summary>
    private void LoadingBg()
    {
        // Loads only the background video, with no audio list.
        List<string> videoList = new List<string>();
        videoList.Add(playVideoName);
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingBgComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingBgFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(videoList, null);
    }

    /// <summary>
    /// 加载其他背景完成回调;
    /// </summary>
    private void LoadingBgComplete()
    {
        MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
    }

    /// <summary>
    /// 加载其他背景失败回调;
    /// </summary>
    private void LoadingBgFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15));
    }

    /// <summary>
    /// 更改视频Bg，和播放衣柜视频;
    /// </summary>
    /// <param name="_videoList"></param>
    /// <param name="_audioList"></param>
    /// <param name="_bgIndexID"></param>
    /// <param name="_videoName"></param>
    /// <param name="_item"></param>
    public void ChangeIndexBgAndItemVideo(List<string> _videoList, List<string> _audioList, int _bgIndexID
        , string _videoName, YKQUiWardrobeListItem _item)
    {
        // Sets currentItem directly, bypassing SelectItem's throttle and its check for an
        // unchanged entry.
        currentItem = _item;
        changeIndexBgID = _bgIndexID;
        playVideoName = _videoName;
        // Only the passed lists are checked here; the OK handler LoadingIndexBgAndItemVideo
        // rebuilds its lists from currentItem and playVideoName. When nothing needs loading, the
        // completion step runs at once.
        if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, _audioList))
        {
            //弹出提示框;
            var downloadSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
            if (downloadSize > 0)
            {
                var tipList = new List<string>() { downloadSize.ToString() };
                MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, tipList));
                MyGirl.sceneMgr.tip.okBtnClickFun = LoadingIndexBgAndItemVideo;
            }
        }
        else
        {
            LoadingIndexBgAndItemVideoComplete();
        }
    }

    /// <summary>
    /// 加载主界面背景和预览的视频;
    /// </summary>
    private void LoadingIndexBgAndItemVideo()
    {
        // The preview video, the background video and the four clips load together in one
        // StartLoading call.
        var playVideoList = new List<string>();
        playVideoList.Add(currentItem.GetPlayVideoName());
        playVideoList.Add(playVideoName);
        var audioList = new List<string>();
        audioList.Add(currentItem.GetAudio0());
        audioList.Add(currentItem.GetAudio1());
        audioList.Add(currentItem.GetAudio2());
        audioList.Add(currentItem.GetAudio3());
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingIndexBgAndItemVideoComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingIndexBgAndItemVideoFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(playVideoList, audioList);
    }

    /// <summary>
    /// 加载主界面背景和预览的视频完成;
    /// </summary>
    private void LoadingIndexBgAndItemVideoComplete()
    {
        // Both the direct path and the after-loading path end here, sending the background change
        // before playing the preview.
        MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
        PlayItemVideo(currentItem.GetPlayVideoName());
    }

    /// <summary>
    /// 加载主界面背景和预览的视频失败;
    /// </summary>
    private void LoadingIndexBgAndItemVideoFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15));
    }

    /// <summary>
    /// 创建换衣特效;
    /// </summary>
    private void CreateChangeEffect()
    {
        // Only one effect runs at a time: any running one is destroyed and its timer restarted.
        if (changeEffect != null)
        {
            GameObject.DestroyImmediate(changeEffect);
            changeEffect = null;
        }
        if (MyGirl.sceneMgr.ykq.resources.wardrobeChangeEffect != null)
        {
            // Run compares this Time.time stamp against CHANGE_EFFECT_TIME.
            startChangeEffectTime = Time.time;
            changeEffect = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.wardrobeChangeEffect, transform) as GameObject;
            changeEffect.transform.localScale = Vector3.one;
            changeEffect.transform.localPosition = VIDEO_PLAYER_POS;
        }
    }
}

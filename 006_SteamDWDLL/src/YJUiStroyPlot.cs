/*
 * Drives one story-dialogue screen. SetData takes a YJStory entry and lays out the background,
 * dialogue box, typed text, speaker name, face images, male or female portrait, choice buttons,
 * three audio channels and an optional video. Run is called with the current time and types the
 * text out one character at a time. Without choices, the story moves on through BgClick,
 * VideoPause or VideoEnd, each of which calls NextStroy with the entry's nextid. Clear resets
 * every widget and flag, and both Open and Close run it. YJUiStroyPlotAudio wraps one AudioSource
 * each for the looping music, the voice and the sound effects.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using static ConfigDefYJ;
using UnityEngine.Video;
using DG.Tweening;

public class YJUiStroyPlot : MonoBehaviour
{
    /// <summary>
    /// Sprites for the dialogue box, picked by ContentBg from textpos: 2 uses the male sprite, 1
    /// the female sprite, and anything else the rounded one.
    /// </summary>
    public Sprite contentBgNormalSprite;                    // 对话框背景 圆角
    public Sprite contentBgMaleSprite;                      // 对话框背景 男
    public Sprite contentBgFemaleSprite;                    // 对话框背景 女
    [Header("选择列表")]
    public YJUiStroyPlotSelectList selectList;              // 选择列表
    [Header("播放器")]
    public MyRawImgVideoPlayer videoPlayer;                 // 视频播放器
    [Header("背景按钮")]
    public Button bgBtn;                                    // 背景按钮
    [Header("背景图片")]
    public RawImage bgImg;                                  // 背景图片
    [Header("对话框背景")]
    public Image contentBg;                                 // 对话框背景
    [Header("对话框背景")]
    public Text contentText;                                // 对话框文字
    public Outline contentTextOutline;                      // 对话框文字描边
    [Header("名字背景")]
    public Image nameBg;                                    // 名字背景
    [Header("名字")]
    public Text nameText;                                   // 名字
    [Header("男人图片")]
    public Image maleImg;                                   // 男人图片
    [Header("女人图片")]
    public Image femaleImg;                                 // 女人图片
    [Header("脸图片")]
    public GameObject faceBg;                               // 脸部的背景
    private float videoPlayerWidth;                         // 视频播放器的宽度
    private float videoPlayerHeight;                        // 视频播放器的高度
    /// <summary>
    /// Face images cloned by Face under faceBg. This list owns those clones, and Clear destroys
    /// them.
    /// </summary>
    private List<RawImage> faceImgList = new List<RawImage>();              // 脸的图片列表
    private YJStory stroyConfig = null;                     // 剧情数据
    /// <summary>
    /// True only when the entry has neither a video nor any choice; then a click after the typing
    /// has finished advances to nextid.
    /// </summary>
    private bool isCanClickBg = false;                      // 是否能点击背景
    /// <summary>
    /// Captured in Init so that entries with no valid offset or no colour tag fall back to the
    /// layout's own position and colour.
    /// </summary>
    private Vector3 contentTextPos;                         // 文字位置
    private Color contentTextColor;                         // 文字颜色
    private string contentString;                           // 剧情文字
    /// <summary>
    /// Typing state: printContentIndex is the next character of contentString to append, and
    /// printContentTime is when the last one was appended. Run compares the gap against the
    /// configured step interval.
    /// </summary>
    private bool isPrintContent = false;                    // 是否打印剧情
    private int printContentIndex = 0;                      // 剧情位置
    private float printContentTime = 0f;                    // 打印剧情时间
    /// <summary>
    /// Copied from the entry's pausehide. Video reads it when the entry has no video, to decide
    /// whether to stop and hide the player.
    /// </summary>
    private bool isHideVideo = false;                       // 暂停的时候是否隐藏视频
    private YJUiStroyPlotAudio bgAudio = null;              // 背景音乐播放器
    private YJUiStroyPlotAudio voiceAudio = null;           // 语言声音播放器
    private YJUiStroyPlotAudio normalAudio = null;          // 一般声音播放器

    // 初始化
    public void Init()
    {
        // 选择列表
        selectList.Init();
        videoPlayerWidth = videoPlayer.videoImg.rectTransform.rect.width;
        videoPlayerHeight = videoPlayer.videoImg.rectTransform.rect.height;
        // 视频播放器
        videoPlayer.Init(VideoSource.Url);
        // No pause callback until an entry with a positive endframe sets one in Video.
        videoPlayer.pauseFun = null;
        // 背景按钮
        bgBtn.onClick.AddListener(BgClick);
        // 文字属性
        contentTextPos = contentText.transform.localPosition;
        contentTextColor = contentText.color;
        // 音效
        bgAudio = new YJUiStroyPlotAudio();
        bgAudio.Init(this.gameObject, true);
        voiceAudio = new YJUiStroyPlotAudio();
        voiceAudio.Init(this.gameObject, false);
        normalAudio = new YJUiStroyPlotAudio();
        normalAudio.Init(this.gameObject, false);
        // 关闭
        Close();
    }
    // 背景点击
    private void BgClick()
    {
        // While text is typing, a click only completes it. Once typing is done, a click advances
        // only when isCanClickBg is set, so entries with a video or choices wait for those
        // instead.
        if (isCanClickBg)
        {
            if (isPrintContent) ContentTextPrintFinish();
            else MyGirl.sceneMgr.yj.ui.stroy.NextStroy(stroyConfig.nextid);
        }else if(isPrintContent)
        {
            ContentTextPrintFinish();
        }
    }
    // 运行
    public void Run(float _time)
    {
        // 打印剧情
        if (isPrintContent && _time - printContentTime >= MyGirl.configMgr.yj.GetBase().stroyContentPrintTime)
        {
            // 运行打印
            if (printContentIndex < contentString.Length)
            {
                // Appends exactly one character per step interval, whatever the frame rate.
                contentText.text += contentString.Substring(printContentIndex, 1);
                ++printContentIndex;
                // 打印完毕
                if(printContentIndex == contentString.Length - 1)
                {
                    // Finishing comes one character early. For "abc" the index reaches 2 after 'b'
                    // is appended, and ContentTextPrintFinish then writes all of "abc" at once.
                    ContentTextPrintFinish();
                }
                // 更新时间
                else
                {
                    // Resetting the stamp paces the next character one interval from this step.
                    printContentTime = _time;
                }
            }
        }
    }
    // 清理
    public void Clear(bool _isHideVideo = true)
    {
        selectList.Close();
        // With the default true, the video is stopped and hidden. With false, a visible player is
        // only paused so its frame stays on screen, while a hidden one is stopped.
        if (_isHideVideo)
        {
            videoPlayer.Stop();
            videoPlayer.Hide();
        }else
        {
            if (videoPlayer.gameObject.activeSelf)
            {
                videoPlayer.Pause();
            }else
            {
                videoPlayer.Stop();
            }
        }
        bgImg.gameObject.SetActive(false);
        contentBg.gameObject.SetActive(false);
        contentText.gameObject.SetActive(false);
        contentTextOutline.enabled = false;
        nameBg.gameObject.SetActive(false);
        nameText.gameObject.SetActive(false);
        maleImg.gameObject.SetActive(false);
        femaleImg.gameObject.SetActive(false);
        faceBg.gameObject.SetActive(false);
        // With the entry and flags dropped, a BgClick or Run does nothing until SetData runs
        // again.
        stroyConfig = null;
        isCanClickBg = false;
        contentString = string.Empty;
        isPrintContent = false;
        printContentIndex = 0;
        printContentTime = 0;
        // The clones are destroyed immediately, so a SetData in the same frame starts with an
        // empty faceBg.
        for (int i = 0, max = faceImgList.Count; i < max; ++i)
        {
            DestroyImmediate(faceImgList[i].gameObject);
        }
        faceImgList.Clear();
        bgAudio.Clear();
        voiceAudio.Clear();
        normalAudio.Clear();
    }
    // 更新UI
    public void UpdateUi()
    {
    }
    // 打开
    public void Open()
    {
        // Clearing before activation makes every opening start with all widgets hidden and no
        // entry loaded.
        Clear();
        gameObject.SetActive(true);
    }
    // 关闭
    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
    // 设置数据
    public void SetData(YJStory _config)
    {
        // A null entry changes nothing and leaves the current layout on screen.
        if (_config != null)
        {
            stroyConfig = _config;
            isHideVideo = stroyConfig.pausehide;
            // A video or any choice turns off background advancing, because the video callbacks or
            // the choice buttons move the story on instead.
            if (!string.IsNullOrEmpty(stroyConfig.video) ||
                    (stroyConfig.textselect != null && stroyConfig.textselect.Count > 0))
            {
                isCanClickBg = false;
            }
            else
            {
                isCanClickBg = true;
            }
            // Each step reads stroyConfig and shows or hides its own widgets. Audio runs before
            // Video, so a found video then pauses the music and stops the voice and effects that
            // Audio has just started.
            PlotBg();
            ContentBg();
            ContentText();
            Name();
            Face();
            Male();
            SelectBtnList();
            Audio();
            Video();
        }
    }
    // 场景背景
    private void PlotBg()
    {
        // The bundle and the texture inside it are both looked up by the bg string. SetNativeSize
        // then sizes the image to that texture.
        if (stroyConfig != null && !string.IsNullOrEmpty(stroyConfig.bg))
        {
            Debug.Log("stroy plot bg : " + stroyConfig.bg);
            AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.bg);
            // If the bundle is not found, the image keeps whatever visibility it already had.
            if (ab != null)
            {
                bgImg.texture = ab.LoadAsset<Texture>(stroyConfig.bg);
                bgImg.SetNativeSize();
                bgImg.gameObject.SetActive(true);
            }
        }
        else
        {
            bgImg.gameObject.SetActive(false);
        }
    }
    // 对话框背景
    private void ContentBg()
    {
        // The box is shown only when textmask is set. The same flag also turns on typing in
        // ContentText.
        if (stroyConfig != null && stroyConfig.textmask)
        {
            Debug.Log("content bg");
            contentBg.gameObject.SetActive(true);
            // textpos 2 gives the male sprite and 1 the female sprite; 0, negatives and any other
            // value give the rounded one.
            if (stroyConfig.textpos > 0)
            {
                if (stroyConfig.textpos == 2)
                {
                    contentBg.sprite = contentBgMaleSprite;
                }
                else if (stroyConfig.textpos == 1)
                {
                    contentBg.sprite = contentBgFemaleSprite;
                }
                else
                {
                    contentBg.sprite = contentBgNormalSprite;
                }
            }
            else
            {
                contentBg.sprite = contentBgNormalSprite;
            }
        }
        else
        {
            contentBg.gameObject.SetActive(false);
        }
    }
    // 对话内容
    private void ContentText()
    {
        // Text is shown only when both text and textoffset are non-empty. The offset only has to
        // be present; if it fails to parse, the stored default position is used.
        if (stroyConfig != null && !string.IsNullOrEmpty(stroyConfig.text)  && !string.IsNullOrEmpty(stroyConfig.textoffset))
        {
            Debug.Log("content text");
            contentText.gameObject.SetActive(true);
            // When the text carries a colour tag, the tag is stripped and its colour is applied to
            // the whole Text component.
            if (MyGirl.utilString.IsRichTextColor(stroyConfig.text))
            {
                contentString = MyGirl.utilString.DelRichTextColor(stroyConfig.text);
                Color color = MyGirl.utilString.GetRichTextColor(stroyConfig.text);
                contentText.color = color;
            }
            else
            {
                contentString = stroyConfig.text;
                // Rebuilding from r, g and b gives full alpha and restores the captured default
                // after a tagged line has changed the colour.
                Color color = new Color(contentTextColor.r, contentTextColor.g, contentTextColor.b);
                contentText.color = color;
            }
            // Typing only happens together with the dialogue box. Without textmask, the full text
            // appears at once.
            if (!stroyConfig.textmask)
            {
                isPrintContent = false;
                contentText.text = contentString;
            }
            else
            {
                contentText.text = string.Empty;
                printContentIndex = 0;
                if (!string.IsNullOrEmpty(contentString) && contentString.Length > 0)
                {
                    isPrintContent = true;
                    // The first character is appended once Run's time is one step interval past
                    // this stamp.
                    printContentTime = Time.time;
                }
                else
                {
                    isPrintContent = false;
                    printContentTime = 0;
                }
            }
            // textoffset is parsed as comma-separated floats, so "120,-40" places the text at
            // (120, -40). Fewer than two numbers falls back to the position captured in Init.
            List<float> offset = MyGirl.utilString.CutStringToFloat(stroyConfig.textoffset, ',');
            if (offset != null && offset.Count >= 2)
            {
                contentText.transform.localPosition = new Vector3(offset[0], offset[1], 0);
            }
            else
            {
                contentText.transform.localPosition = contentTextPos;
            }
            if (stroyConfig.textoutline)
            {
                contentTextOutline.enabled = true;
                // With no outline colour given, the effect keeps the colour it last had.
                if (!string.IsNullOrEmpty(stroyConfig.textoutlinecolor))
                {
                    contentTextOutline.effectColor = MyGirl.utilString.StringToColor(stroyConfig.textoutlinecolor);
                }
            }
            else
            {
                contentTextOutline.enabled = false;
            }
            // 0 centres the text, 1 aligns left and 2 aligns right; any other value keeps the
            // current alignment.
            if (stroyConfig.textalignment == 1)
            {
                contentText.alignment = TextAnchor.MiddleLeft;
            }
            else if (stroyConfig.textalignment == 2)
            {
                contentText.alignment = TextAnchor.MiddleRight;
            }
            else if (stroyConfig.textalignment == 0)
            {
                contentText.alignment = TextAnchor.MiddleCenter;
            }
        }
        else
        {
            contentText.gameObject.SetActive(false);
            contentTextOutline.enabled = false;
        }
    }
    // 对话文字打印完毕
    private void ContentTextPrintFinish()
    {
        // Called both from Run and from a click. Resetting the index and the stamp lets the next
        // typed entry start from zero.
        isPrintContent = false;
        printContentTime = 0;
        printContentIndex = 0;
        contentText.text = contentString;
    }
    // 名字
    private void Name()
    {
        // Both name and namepos must be set. Colour tags are removed from the name, and namecolor
        // sets its colour instead.
        if (stroyConfig != null && !string.IsNullOrEmpty(stroyConfig.name)  && !string.IsNullOrEmpty(stroyConfig.namepos))
        {
            Debug.Log("name ： " + stroyConfig.name + "  " + stroyConfig.namepos);
            nameText.text = MyGirl.utilString.DelRichTextColor(stroyConfig.name);
            nameText.color = MyGirl.utilString.StringToColor(stroyConfig.namecolor);
            List<float> offset = MyGirl.utilString.CutStringToFloat(stroyConfig.namepos, ',');
            // The name background and text are shown together, and only when namepos parses to at
            // least two numbers, for example "-300,150".
            if (offset != null && offset.Count >= 2)
            {
                nameBg.gameObject.SetActive(true);
                nameBg.transform.localPosition = new Vector3(offset[0], offset[1], 0);
                nameText.gameObject.SetActive(true);
            }
            else
            {
                nameBg.gameObject.SetActive(false);
                nameText.gameObject.SetActive(false);
            }
        }
        else
        {
            nameBg.gameObject.SetActive(false);
            nameText.gameObject.SetActive(false);
        }
    }
    // 脸部列表
    private void Face()
    {
        // Each face entry whose bundle loads gets its own clone of the scene's raw image template,
        // placed under faceBg.
        if (stroyConfig != null && stroyConfig.face != null && stroyConfig.face.Count > 0 &&
                faceBg != null && MyGirl.sceneMgr.yj.resources.rawImg != null)
        {
            Debug.Log("Face");
            faceBg.gameObject.SetActive(true);
            for (int i = 0, imax = stroyConfig.face.Count; i < imax; ++i)
            {
                AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.face[i].name);
                if (ab != null)
                {
                    // The scale is reset to one so the clone's size comes only from SetNativeSize.
                    GameObject obj = Instantiate(MyGirl.sceneMgr.yj.resources.rawImg.gameObject, faceBg.transform);
                    obj.transform.localScale = Vector3.one;
                    RawImage img = obj.GetComponent<RawImage>();
                    img.texture = ab.LoadAsset<Texture>(stroyConfig.face[i].name);
                    img.SetNativeSize();
                    List<float> offset = MyGirl.utilString.CutStringToFloat(stroyConfig.face[i].offset, ',');
                    if (offset != null && offset.Count >= 2)
                    {
                        img.transform.localPosition = new Vector3(offset[0], offset[1], 0);
                    }
                    else
                    {
                        // An offset that does not parse puts the face at faceBg's origin.
                        img.transform.localPosition = Vector3.zero;
                    }
                    // A masked face is tinted gray; unmasked faces keep the template's colour.
                    if (stroyConfig.face[i].mask)
                    {
                        img.color = Color.gray;
                    }
                    // Tracked so Clear can destroy it. Faces whose bundle is not found are skipped
                    // and never added.
                    faceImgList.Add(img);
                }
            }
        }
        else
        {
            faceBg.gameObject.SetActive(false);
        }
    }
    // 男人女人
    private void Male()
    {
        // textpos 2 shows the male portrait and 1 the female portrait at textposoffset, matching
        // the sprite choice in ContentBg. Other positive values, or an offset that does not parse,
        // leave both portraits as they were.
        if (stroyConfig != null && stroyConfig.textpos > 0 &&
                !string.IsNullOrEmpty(stroyConfig.textposoffset))
        {
            Debug.Log("Male");
            List<float> offset = MyGirl.utilString.CutStringToFloat(stroyConfig.textposoffset, ',');
            if (offset != null && offset.Count >= 2)
            {
                if (stroyConfig.textpos == 2)
                {
                    maleImg.gameObject.SetActive(true);
                    femaleImg.gameObject.SetActive(false);
                    maleImg.transform.localPosition = new Vector3(offset[0], offset[1], 0);
                }
                else if (stroyConfig.textpos == 1)
                {
                    maleImg.gameObject.SetActive(false);
                    femaleImg.gameObject.SetActive(true);
                    femaleImg.transform.localPosition = new Vector3(offset[0], offset[1], 0);
                }
            }
        }
        else
        {
            maleImg.gameObject.SetActive(false);
            femaleImg.gameObject.SetActive(false);
        }
    }
    // 选择按钮列表
    private void SelectBtnList()
    {
        if (stroyConfig != null && stroyConfig.textselect != null &&
            stroyConfig.textselect.Count > 0 && selectList != null)
        {
            Debug.Log("SelectBtnList");
            selectList.SetData(stroyConfig);
            // The buttons are built in every case. When a video pauses at an end frame they are
            // kept but hidden through Close(false), and VideoPause opens them once that frame is
            // reached.
            if(!string.IsNullOrEmpty(stroyConfig.video) && stroyConfig.endframe > 0) {
                selectList.Close(false);
            } else {
                selectList.Open();
            }
        }
        else
        {
            selectList.Close();
        }
    }
    // 音效
    private void Audio()
    {
        if (stroyConfig != null)
        {
            if (!string.IsNullOrEmpty(stroyConfig.bgm))
            {
                Debug.Log("Audio bgm : " + stroyConfig.bgm);
                // Music restarts only when the requested name differs from the name of the loaded
                // clip, so consecutive entries with the same bgm play on without a break.
                if (!bgAudio.IsSameAudio(stroyConfig.bgm))
                {
                    AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.bgm);
                    if (ab != null)
                    {
                        // The old music is stopped only after the new bundle is found, so a
                        // missing bundle leaves it playing.
                        bgAudio.Stop();
                        bgAudio.SetClip(ab.LoadAsset<AudioClip>(stroyConfig.bgm), (ulong)stroyConfig.bgmdelay);
                        bgAudio.Play();
                    }
                }
            }
            // Voice and effects are reloaded on every entry that names them, replacing whatever
            // that channel held. Each delay is cast to ulong and stored in its wrapper for Play.
            if (!string.IsNullOrEmpty(stroyConfig.voice))
            {
                Debug.Log("Audio voice : " + stroyConfig.voice);
                AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.voice);
                if (ab != null)
                {
                    voiceAudio.SetClip(ab.LoadAsset<AudioClip>(stroyConfig.voice), (ulong)stroyConfig.voicedelay);
                    voiceAudio.Play();
                }
            }
            if (!string.IsNullOrEmpty(stroyConfig.audio))
            {
                Debug.Log("Audio audio : " + stroyConfig.audio);
                AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.audio);
                if (ab != null)
                {
                    normalAudio.SetClip(ab.LoadAsset<AudioClip>(stroyConfig.audio), (ulong)stroyConfig.audiodelay);
                    normalAudio.Play();
                }
            }
        }
    }
    // 视频
    private void Video()
    {
        if (stroyConfig != null && !string.IsNullOrEmpty(stroyConfig.video))
        {
            Debug.Log("Video : " + stroyConfig.video);
            Debug.Log("Video start : " + stroyConfig.startframe);
            Debug.Log("Video end : " + stroyConfig.endframe);
            // GetVideo gives the URL the player was set up for (VideoSource.Url). An empty result
            // clears the callbacks and stops and hides the player.
            string videoUrl = MyGirl.resourcesMgr.load.GetVideo(stroyConfig.video);
            if (!string.IsNullOrEmpty(videoUrl))
            {
                // The music is paused rather than stopped, so VideoPause or VideoEnd can resume
                // it.
                bgAudio.Pause();
                voiceAudio.Stop();
                normalAudio.Stop();
                if (!videoPlayer.gameObject.activeSelf)
                {
                    videoPlayer.Show();
                }
                // With a positive endframe, end checking is turned off and only the pause callback
                // is wired. Otherwise end checking is on and only the end callback is wired.
                if (stroyConfig.endframe > 0)
                {
                    videoPlayer.SetIsUpdateCheckEnd(false);
                    videoPlayer.pauseFun = VideoPause;
                    videoPlayer.endFun = null;
                }
                else
                {
                    videoPlayer.SetIsUpdateCheckEnd(true);
                    videoPlayer.pauseFun = null;
                    videoPlayer.endFun = VideoEnd;
                }
                // A URL that is already loaded can be seeked and played at once. A new URL has to
                // be prepared first, so its playback starts from VideoPrepare.
                if (videoPlayer.IsSameUrl(videoUrl))
                {
                    videoPlayer.prepareFun = null;
                    // A positive startTime takes precedence over startframe.
                    if(stroyConfig.startTime > 0) {
                        videoPlayer.SetTime(stroyConfig.startTime, stroyConfig.endframe);
                    } else {
                        videoPlayer.SetFrame(stroyConfig.startframe, stroyConfig.endframe);
                    }
                    videoPlayer.Play();
                }
                else
                {
                    videoPlayer.prepareFun = VideoPrepare;
                    if(stroyConfig.startTime > 0) {
                        videoPlayer.SetUrlTime(videoUrl, false, stroyConfig.startTime, stroyConfig.endframe);
                    } else {
                        videoPlayer.SetUrlFrame(videoUrl, false, stroyConfig.startframe, stroyConfig.endframe);
                    }
                }
            }
            else
            {
                videoPlayer.prepareFun = null;
                videoPlayer.pauseFun = null;
                videoPlayer.endFun = null;
                videoPlayer.Stop();
                videoPlayer.Hide();
            }
        }
        else
        {
            // With no video, the callbacks are cleared so a clip left running no longer reaches
            // this entry's handlers. The player is stopped and hidden only when pausehide is set;
            // otherwise it is left as it is.
            videoPlayer.prepareFun = null;
            videoPlayer.pauseFun = null;
            videoPlayer.endFun = null;
            if (isHideVideo)
            {
                videoPlayer.Stop();
                videoPlayer.Hide();
            }
        }
    }
    // 视频播放 准备
    private void VideoPrepare(long _frame)
    {
        Debug.Log("VideoPrepare !!!");
        videoPlayer.Play();
    }
    // 视频播放 暂停
    private void VideoPause(long _frame)
    {
        // Resumes the music paused in Video. It then either shows the choices built in
        // SelectBtnList or, when there are none, clears the callbacks and advances to nextid.
        bgAudio.Play();
        if (stroyConfig.textselect != null && stroyConfig.textselect.Count > 0)
        {
            selectList.Open();
        }else
        {
            videoPlayer.prepareFun = null;
            videoPlayer.pauseFun = null;
            videoPlayer.endFun = null;
            MyGirl.sceneMgr.yj.ui.stroy.NextStroy(stroyConfig.nextid);
        }
    }
    // 视频播放 完成
    private void VideoEnd(long _frame)
    {
        // Resumes the music, clears every callback so this clip no longer calls back, and advances
        // to nextid.
        bgAudio.Play();
        videoPlayer.prepareFun = null;
        videoPlayer.pauseFun = null;
        videoPlayer.endFun = null;
        MyGirl.sceneMgr.yj.ui.stroy.NextStroy(stroyConfig.nextid);
    }
}
/// <summary>
/// Wraps one AudioSource and remembers the delay given with the latest clip, so that Play can use
/// it.
/// </summary>
class YJUiStroyPlotAudio
{
    public AudioSource audioSource = null;          // 声音脚本   
    private ulong delay = 0;                  // 延迟

    // 初始化
    public void Init(GameObject _obj, bool _isLoop)
    {
        delay = 0;
        if (_obj != null)
        {
            // Each Init adds a new AudioSource, so the three wrappers in YJUiStroyPlot each own a
            // separate source on the same GameObject.
            audioSource = _obj.AddComponent<AudioSource>();
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.loop = _isLoop;
        }
    }
    // 清理
    public void Clear()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
            audioSource.clip = null;
        }
    }
    // 设置剪辑
    public void SetClip(AudioClip _clip, ulong _delay)
    {
        delay = _delay;
        if (audioSource != null)
        {
            audioSource.clip = _clip;
        }
    }
    // 播放 
    public void Play()
    {
        if (audioSource != null)
        {
            // The volume is read again from the music setting at every Play, so a changed setting
            // applies from the next clip.
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play(delay);
        }
    }
    // 停止
    public void Stop()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
        }
    }
    // 暂停
    public void Pause()
    {
        if (audioSource != null)
        {
            audioSource.Pause();
        }
    }
    // 名字一样
    public bool IsSameAudio(string _name)
    {
        // Compares the given name with the loaded clip's name. Returns false when nothing is
        // loaded.
        if (audioSource != null && audioSource.clip != null && _name == audioSource.clip.name)
        {
            return true;
        }
        return false;
    }
}

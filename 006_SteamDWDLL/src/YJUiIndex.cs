/*
 * Drives the main index page. Init sets up the background video player and every child panel, then
 * chooses and plays the background video and music. The video comes from the player's saved video
 * ID. It falls back to the base config's default video when that ID has no config or no loadable
 * URL, and the fallback ID is written back to role data. Open refreshes every panel and resumes
 * video and music, while Close pauses the video; both first clear and close the sign, activity and
 * exchange popups.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiIndex : MonoBehaviour {

    // 引导场景类型，值同 YJDataGuideDef.SCENE_TYPE_* (YJGuide.scene)
    public enum TYPE {
        INDEX = 1,
        STORY_LINE = 2,
        STORY_SETTLEMENT = 3,
        LUCK_DRAW = 4,
        COMPANY = 5,
        CHAPTER = 6,
    }

    public MyRawImgVideoPlayer videoPlayer;

    public YJUiGirlInfo girlInfo;
    public YJUiMyInfo myInfo;
    public YJUiIndexBottomMenu bottomMenu;
    public YJUiIndexBottomRightMenu bottomRightMenu;
    public YJUiIndexTopMenu topMenu;
    public YJUiIndexLeftMenu leftMenu;

    public YJUiSign sign;
    public YJUiActivity activity;
    public YJUiExchange exchange;

    /**
     * 初始化
     */
    public void Init() {
        videoPlayer.Init(UnityEngine.Video.VideoSource.Url);
        videoPlayer.SetIsUpdateCheckEnd(false);
        videoPlayer.Stop();
        // When Is43Scene is true, the player keeps its x and y scale with z set to 1. Otherwise
        // Check169Scale is given the canvas root's width and height along with the video image.
        if (MyGirl.sceneMgr.Is43Scene()) {
            videoPlayer.transform.localScale = new Vector3(videoPlayer.transform.localScale.x, videoPlayer.transform.localScale.y, 1);
        } else {
            RectTransform root = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
            MyGirl.sceneMgr.Check169Scale(new Vector3(root.rect.width, root.rect.height, 1), videoPlayer.videoImg);
        }

        girlInfo.Init();

        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.POWER, YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND);

        bottomMenu.Init();

        bottomRightMenu.Init();

        topMenu.Init();

        leftMenu.Init();

        sign.Init();

        activity.Init();

        exchange.Init();

        InitBgVideoAudio();
    }

    //初始化背景视频和音频
    private void InitBgVideoAudio() {
        // The first choice is the video saved as indexBgID. If that ID has no config or yields an
        // empty URL, the base config's default is tried and also stored as the new indexBgID.
        ConfigDefYJ.YJVideo config1 = MyGirl.configMgr.yj.GetVideo(MyGirl.sceneMgr.yj.data.role.indexBgID);
        string url = string.Empty;
        if (config1 != null) {
            url = MyGirl.resourcesMgr.load.GetVideo(config1.name);
        }

        if (string.IsNullOrEmpty(url)) {
            ConfigDefYJ.YJVideo config2 = MyGirl.configMgr.yj.GetVideo(MyGirl.configMgr.yj.GetBase().bgvideo);
            if (config2 != null) {
                MyGirl.sceneMgr.yj.data.role.indexBgID = MyGirl.configMgr.yj.GetBase().bgvideo;
                url = MyGirl.resourcesMgr.load.GetVideo(config2.name);
            }
        }

        if (!string.IsNullOrEmpty(url)) {
            videoPlayer.Stop();
            videoPlayer.SetUrlFrame(url, true, -1, -1);
            videoPlayer.Play();
        } else {
            ConfigDefYJ.YJVideo config3 = MyGirl.configMgr.yj.GetVideo(MyGirl.configMgr.yj.GetBase().bgvideo);
            if (config3 != null) {
                MyGirl.sceneMgr.yj.data.role.indexBgID = MyGirl.configMgr.yj.GetBase().bgvideo;
                url = MyGirl.resourcesMgr.load.GetVideo(config3.name);

                videoPlayer.Stop();
                videoPlayer.SetUrlFrame(url, true, -1, -1);
                videoPlayer.Play();
            }
        }

        MyGirl.sound.SetBgMusic(MyGirl.sceneMgr.yj.resources.bgMusic);
        MyGirl.sound.PlayBgMusic();
    }

    /**
     * 改变背景视频
     */
    public void ChangeBgVideo(int _videoID) {
        // Unlike the startup path, an ID that has a config but an empty URL skips this fallback
        // and reaches the else branch below, which loads the default video instead.
        ConfigDefYJ.YJVideo config1 = MyGirl.configMgr.yj.GetVideo(_videoID);
        string url = string.Empty;
        if (config1 != null) {
            url = MyGirl.resourcesMgr.load.GetVideo(config1.name);
        } else {
            ConfigDefYJ.YJVideo config2 = MyGirl.configMgr.yj.GetVideo(MyGirl.configMgr.yj.GetBase().bgvideo);
            if (config2 != null) {
                MyGirl.sceneMgr.yj.data.role.indexBgID = MyGirl.configMgr.yj.GetBase().bgvideo;
                url = MyGirl.resourcesMgr.load.GetVideo(config2.name);
            }
        }

        if (!string.IsNullOrEmpty(url)) {
            videoPlayer.Stop();
            videoPlayer.SetUrlFrame(url, true, -1, -1);

            // The new video is always loaded, but it starts only when the index page is the
            // current page; otherwise it waits for Open to call Play.
            if (MyGirl.sceneMgr.yj.ui.IsPageIndex()) {
                videoPlayer.Play();
            }
        } else {
            ConfigDefYJ.YJVideo config3 = MyGirl.configMgr.yj.GetVideo(MyGirl.configMgr.yj.GetBase().bgvideo);
            if (config3 != null) {
                MyGirl.sceneMgr.yj.data.role.indexBgID = MyGirl.configMgr.yj.GetBase().bgvideo;
                url = MyGirl.resourcesMgr.load.GetVideo(config3.name);

                videoPlayer.Stop();
                videoPlayer.SetUrlFrame(url, true, -1, -1);

                if (MyGirl.sceneMgr.yj.ui.IsPageIndex()) {
                    videoPlayer.Play();
                }
            }
        }
    }

    /**
     * 循环
     */
    public void Run(float _time) {

    }

    /**
     * 清理
     */
    public void Clear() {
        // Clear is called on each popup before Close, so both opening and closing the index page
        // leave them hidden.
        sign.Clear();
        sign.Close();

        activity.Clear();
        activity.Close();

        exchange.Clear();
        exchange.Close();
    }

    /**
     * 更新显示
     */
	public void UpdateUi() {
        //玩家信息
        UpdateRoleInfo();
        //底部菜单
        bottomMenu.UpdateUi();
        //底部右菜单
        bottomRightMenu.UpdateUi();
        //顶部菜单
        topMenu.UpdateUi();
        //左菜单
        leftMenu.UpdateUi();
        //签到
        sign.UpdateUi();
        //活动
        activity.UpdateUi();
        //兑换
        exchange.UpdateUi();
    }

    /**
     * 更新玩家信息
     */
    public void UpdateRoleInfo() {
        // Refreshes the panels that show player data, including the top menu, so a caller that
        // only changed role data can use this instead of the full UpdateUi.
        girlInfo.UpdateUi();
        myInfo.UpdateUi();
        topMenu.UpdateUi();
    }

    /**
     * 显示
     */
    public void Open() {
        Clear();
        UpdateUi();
        
        videoPlayer.Play();
        MyGirl.sound.PlayBgMusic();
    }

    /**
     * 关闭
     */
    public void Close() {
        Clear();

        videoPlayer.Pause();
    }
}

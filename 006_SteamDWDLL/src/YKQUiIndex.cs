/*
 * Runs the index screen, which owns six sub-panels that Init, UpdateUi and the show and hide paths
 * drive together. Init also puts a video player behind the panels. CheckFirstVideo either plays a
 * one-time opening clip with the panels hidden, or goes straight to EndFirstVideo. EndFirstVideo
 * shows the panels again, switches the player to the index background clip, and then starts the
 * background music and the guide. isPlayFirstVideo is true only between PlayFirstVideo and
 * EndFirstVideo.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// UI游客请index界面 
/// </summary>
public class YKQUiIndex : MonoBehaviour {
	public YKQUiIndexGirlInfo girlInfo;//女孩信息
	public YKQUiIndexMenu menu;//菜单
	public YKQUiIndexMyInfo myInfo;//点击头像获取的简介
	public YKQUiIndexLive live;//直播间
	public YKQUiIndexWeek week;//周周周
	public YKQUiIndexGiftBag giftBag;//软妹币礼包

	public MyRawImgVideoPlayer videoBg;//首页视频背景
	private bool isPlayFirstVideo = false;


	/// <summary>
	/// 初始化界面.
	/// </summary>
	public void Init () {
		girlInfo.Init ();
		menu.Init ();
		myInfo.Init ();
		live.Init ();
		week.Init ();
		giftBag.Init ();
		isPlayFirstVideo = false;

	    // The prize tip is attached to this screen and then cleared; Show repeats this same
	    // refresh every time the screen opens.
	    MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform);
	    MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        menu.CheckLoveBtnEffect ();
        girlInfo.OpenPowerBtnEffect ();


        if (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null) {
            Vector2 reference = MyGirl.resourcesMgr.lab.canvasScaler.referenceResolution;
            GameObject tempObj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, transform);
            tempObj.transform.localPosition = new Vector3(0, 0, 0);
            // Sibling index 0 makes the video the first child, so every panel is drawn over it.
            tempObj.transform.SetSiblingIndex(0);
            videoBg = tempObj.GetComponent<MyRawImgVideoPlayer>();
            videoBg.Init(VideoSource.Url);
            // On a 4:3 screen only z is set to 1 and x and y keep the prefab scale. Otherwise
            // Check169Scale is given the canvas size and the video image.
            if (MyGirl.sceneMgr.Is43Scene()) {
                tempObj.transform.localScale = new Vector3(tempObj.transform.localScale.x, tempObj.transform.localScale.y, 1.0f);
            } else {
                RectTransform tempRect = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                MyGirl.sceneMgr.Check169Scale(new Vector3(tempRect.rect.width, tempRect.rect.height, 1.0f), videoBg.videoImg);
            }
        }
    }

	/// <summary>
	/// Only the live panel receives the per-frame time.
	/// </summary>
	public void Run (float _time) {
		live.Run (_time);
	}

    /// <summary>
    /// 显示.
    /// </summary>
    public void Show () {
	    MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
	    MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect();
        gameObject.SetActive (true);
    }

    /// <summary>
    /// 隐藏.
    /// </summary>
    public void Hide () {
        gameObject.SetActive (false);
    }

	public void CheckFirstVideo () {
		// A firstVideoID of -1 means there is no opening clip, so the finishing path runs at once.
		if (MyGirl.sceneMgr.ykq.data.role.firstVideoID != -1) {
			PlayFirstVideo ();
		} else {
			EndFirstVideo (0);
		}
	}

	/// <summary>
	/// 播放第一次进视频
	/// </summary>
	private void PlayFirstVideo () {
		isPlayFirstVideo = true;

		girlInfo.Hide ();
		menu.Hide ();
		myInfo.Hide ();
		live.Hide ();
		week.Hide ();
		giftBag.Hide ();

		ConfigDefYKQ.YKQVideo tempVideo = MyGirl.configMgr.ykq.GetVideo (MyGirl.sceneMgr.ykq.data.role.firstVideoID);
		// The clip plays only if its config exists, the base config for the current story allows
		// it, and a path resolves; every other case falls through to EndFirstVideo.
		if (tempVideo != null && MyGirl.configMgr.ykq.GetBase (MyGirl.dataMgr.stroy.GetStroyID ()).isPlayFirstVideo) {
		    string tempVideoPath = MyGirl.resourcesMgr.load.GetVideo(tempVideo.name);
			if (!string.IsNullOrEmpty(tempVideoPath)) {
				// Enabling the end check and hooking EndFirstVideo lets the player call back when
				// this clip finishes.
				videoBg.SetIsUpdateCheckEnd (true);
				videoBg.endFun = EndFirstVideo;

                videoBg.Pause();
                videoBg.SetUrlFrame(tempVideoPath, false);
                videoBg.Play();
            } else {
				EndFirstVideo (0);
			}
		} else {
			EndFirstVideo (0);
		}
	}

	private void EndFirstVideo (long _frame) {
		isPlayFirstVideo = false;

		girlInfo.Show ();
		menu.Show ();
		myInfo.Show ();
		week.Show ();
		giftBag.Show ();
		MyGirl.sceneMgr.ykq.ui.live.CheckData();
		MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect ();
		MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect ();

        // The callback is unhooked before the background clip loads, so the end of that clip does
        // not run this method again.
        videoBg.endFun = null;
		videoBg.SetIsUpdateCheckEnd (false);

	    ConfigDefYKQ.YKQVideo indexBgVideoCfg = MyGirl.configMgr.ykq.GetVideo(MyGirl.sceneMgr.ykq.data.role.indexBgID);
	    string tempVideoPath = string.Empty;

	    if (indexBgVideoCfg != null) {
	        tempVideoPath = MyGirl.resourcesMgr.load.GetVideo(indexBgVideoCfg.name);
        } else {
            // When indexBgID has no video config, a fixed clip name is used instead.
            tempVideoPath = MyGirl.resourcesMgr.load.GetVideo("zjm01");
        }

		if (!string.IsNullOrEmpty (tempVideoPath)) {
            videoBg.Pause ();
		    videoBg.SetUrlFrame(tempVideoPath);
            videoBg.Play();
        }

        MyGirl.sound.PlayBgMusic();
	    // In this class the guide is started only here, after the opening clip has finished or
	    // been skipped.
	    MyGirl.sceneMgr.ykq.ui.guide.StartGuide();
	}

	public bool IsPlayFirstVideo () {
		return isPlayFirstVideo;
	}

	public void UpdateUi () {
		girlInfo.UpdateUi ();
		menu.UpdateUi ();
		myInfo.UpdateUi ();
		live.UpdateUi ();
		week.UpdateUi ();
		giftBag.UpdateUi ();
	}

	public void ChangeBgVideo () {
		if (videoBg != null) {
			ConfigDefYKQ.YKQVideo videoConfig = MyGirl.configMgr.ykq.GetVideo (MyGirl.sceneMgr.ykq.data.role.indexBgID);
			if (videoConfig != null) {
				string tempVideoPath = MyGirl.resourcesMgr.load.GetVideo (videoConfig.name);
				if (!string.IsNullOrEmpty (tempVideoPath)) {
					videoBg.Pause ();
					videoBg.SetUrlFrame (tempVideoPath);
					// The new clip is loaded and left paused; nothing here calls Play.
					videoBg.Pause ();
				}
			}
		}
	}
}

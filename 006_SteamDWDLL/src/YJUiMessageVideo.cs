/*
 * Plays one video over the message page. PlayVideo stores the IDs, registers completion and
 * failure callbacks on the shared loader and starts loading. On completion, VideoPlay creates the
 * player, fits it to the screen and starts it, adding a back button only for ordinary videos. When
 * the video ends, a phone call reports completion to the command manager before the page closes.
 * EndPlayVideo and Clear destroy the player and the button and reset the stored state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Video;

//视屏界面
public class YJUiMessageVideo : MonoBehaviour
{
	public Button backBtnPrefab;//返回按钮预制

	Button backBtn;//返回按钮
	MyRawImgVideoPlayer videoPlayer;//视频播放
	string videoName;//视屏名字
	int girlID = 0;
	int eventID = 0;
	int stroyID = 0;
	/// <summary>
	/// Clear resets this to 1, so the back button is added unless the caller passes 0.
	/// </summary>
	int phoneState;	//0：手机通话，1：普通视频


	//*******************************
	//public function

	public void Init()
	{
		// Leaves the page hidden, with no player or button, after startup.
		EndPlayVideo ();
	}

	//返回按钮点击
	void BackBtnClick()
	{
		EndPlayVideo ();
	}

	public void Clear()
	{
		//视屏
		if (videoPlayer != null) {
			videoPlayer.Stop ();
			DestroyImmediate (videoPlayer.gameObject);
			videoPlayer = null;
		}
		//返回按钮
		if (backBtn != null) {
			DestroyImmediate (backBtn.gameObject);
			backBtn = null;
		}

		videoName = string.Empty;
		girlID = 0;
		eventID = 0;
		stroyID = 0;
		phoneState = 1;
	}

	public void UpdateUi()
	{
	}
		
	//播放视频
	public void PlayVideo(string _videoName, int _girlID, int _eventID, int _stroyID, int _phoneState)
	{
		// An empty name is ignored, and so is any call made while a player exists.
		if (string.IsNullOrEmpty(_videoName) == false && videoPlayer == null) {
			Clear ();

			gameObject.SetActive (true);

			videoName = _videoName;
			girlID = _girlID;
			eventID = _eventID;
			stroyID = _stroyID;
			phoneState = _phoneState;

			List<string> videoList = new List<string> ();
			videoList.Add (_videoName);

			// The callbacks are set before LoadingRes starts; both handlers set them back to null,
			// so later loads do not call into this page.
			MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingResComplete;
			MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingResFail;
			MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes (videoList, null, null, true);
		}
	}

	//结束播放
	public void EndPlayVideo()
	{
		Clear ();

		gameObject.SetActive (false);
	}

	//资源加载完毕
	void LoadingResComplete()
	{
		MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
		MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

		VideoPlay ();
	}

	//资源加载失败
	void LoadingResFail()
	{
		MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
		MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

		// On failure, a tip is shown and the page closes.
		MyGirl.sceneMgr.yj.ui.tip.Open1 ("下载视屏失败", true, true);
		EndPlayVideo ();
	}

	//********************************
	//private function

	void VideoPlay() {
		// Needs a video name, the player prefab and the canvas root before anything is created.
		if (!string.IsNullOrEmpty (videoName) && MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null
			&& MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null) {

			string url = MyGirl.resourcesMgr.load.GetVideo(videoName);
			if (!string.IsNullOrEmpty (url)) {
				Vector2 canvasSize = MyGirl.resourcesMgr.lab.canvasScaler.referenceResolution;
				GameObject videoPlayerObj = GameObject.Instantiate (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, transform);
				videoPlayerObj.transform.localPosition = Vector3.zero;

				videoPlayer = videoPlayerObj.GetComponent<MyRawImgVideoPlayer> ();
				videoPlayer.Init (VideoSource.Url);

				// In a 4:3 scene the x and y scale are kept; otherwise Check169Scale is given the
				// canvas size and the video image.
				if (MyGirl.sceneMgr.Is43Scene () == true) {
					videoPlayerObj.transform.localScale = new Vector3(videoPlayerObj.transform.localScale.x, videoPlayerObj.transform.localScale.y, 0);
				} else {
					RectTransform canvasTra = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform> ();
					MyGirl.sceneMgr.Check169Scale (new Vector3 (canvasTra.rect.width, canvasTra.rect.height, 1), videoPlayer.videoImg);
				}

				videoPlayer.SetUrlFrame (url, false, -1, -1);
				// The end callback is attached before Play starts.
				videoPlayer.endFun = VideoPlayEnd;
				videoPlayer.SetIsUpdateCheckEnd (true);
				videoPlayer.Play ();

				//返回按钮
				if (backBtnPrefab != null && MyGirl.resourcesMgr.lab.canvasRoot != null && phoneState == 1) {
					GameObject bg = GameObject.Instantiate (backBtnPrefab.gameObject, transform);
					bg.transform.localScale = Vector3.one;
					backBtn = bg.GetComponent<Button> ();
					backBtn.onClick.AddListener (BackBtnClick);
				}
			}
		}
	}

	//视频播放结束
	void VideoPlayEnd(long _frame)
	{
		// The player is stopped first; BackBtnClick then runs EndPlayVideo, which destroys it.
		videoPlayer.Stop ();

		if (phoneState == 0) {
			// Only phone calls report completion.
			MyGirl.commandMgr.yj.PhoneFinish (girlID, eventID, stroyID);
		}

		BackBtnClick ();
	}
}

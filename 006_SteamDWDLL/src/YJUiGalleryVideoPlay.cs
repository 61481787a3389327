/*
 * Plays a gallery video inside a given parent transform. PlayVideo asks the shared loading UI to
 * fetch the named video, and only when loading completes does VideoPlay build the player and a
 * back button under that parent. A back click or the end of playback restores background music and
 * calls Clear, which destroys both objects and resets the stored name and flag. Init must run
 * first, because without a parent nothing is loaded or shown.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

public class YJUiGalleryVideoPlay : MonoBehaviour
{
    public GameObject backBtnPrefab;
    public GameObject videoPlayerBackBtnPrefab;

    private Transform parent;
    private Button backBtn;

    private MyRawImgVideoPlayer videoPlayer;

    private string videoName;
    private bool isPhoneVideo;

    public void Init(Transform _parent)
    {
        parent = _parent;
        backBtn = null;
        videoName = string.Empty;
        isPhoneVideo = false;
    }

    #region

    /// <summary>
    /// Both the button and the end-of-video callback use this, so either way of leaving restarts
    /// background music before the video objects are torn down.
    /// </summary>
    void BackBtnClick()
    {
        MyGirl.sound.PlayBgMusic();
        Clear();
    }

    #endregion

    /// <summary>
    /// DestroyImmediate removes the objects at once, so a PlayVideo right after this will not find
    /// an old player or button under the parent. Resetting videoName also turns a still-pending
    /// load completion into a no-op in VideoPlay.
    /// </summary>
    public void Clear()
    {
        if (backBtn != null)
        {
            DestroyImmediate(backBtn.gameObject);
            backBtn = null;
        }

        if (videoPlayer != null)
        {
            DestroyImmediate(videoPlayer.gameObject);
            videoPlayer = null;
        }

        videoName = string.Empty;
        isPhoneVideo = false;
    }

    public void PlayVideo(string _videoName, bool _isPhoneVideo)
    {
        // An empty name, a missing parent or a missing player prefab makes the call a no-op and
        // leaves the previous state untouched.
        if (!string.IsNullOrEmpty(_videoName) && parent != null
                && MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null)
        {
            videoName = _videoName;
            isPhoneVideo = _isPhoneVideo;
            List<string> needToLoadList = new List<string>();
            needToLoadList.Add(_videoName);
            // The callbacks are fields on the shared loading UI, so assigning them replaces any
            // earlier ones. The result comes back through LoadingResComplete or LoadingResFail.
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun =
                    new YJUiLoadingRes.LoadingCompleteFun(LoadingResComplete);
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = new YJUiLoadingRes.LoadingFailFun(LoadingResFail);
            MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(needToLoadList, null, null, true);
        }
    }

    void LoadingResComplete()
    {
        VideoPlay();
    }

    void LoadingResFail()
    {
        MyGirl.sceneMgr.yj.ui.tip.Open1("下载视屏失败", true, true);
    }

    void VideoPlay()
    {
        // The check runs again here because Clear may have emptied videoName while the download
        // was still running.
        if (!string.IsNullOrEmpty(videoName) && parent != null
                && MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null)
        {
            MyGirl.sound.StopBgMusic();
            if (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null
                    && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                Vector2 canvasScaleSize = MyGirl.resourcesMgr.lab.canvasScaler.referenceResolution;
                GameObject videoImgObj = Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, parent);
                videoImgObj.transform.localPosition = Vector3.zero;
                videoPlayer = videoImgObj.GetComponent<MyRawImgVideoPlayer>();
                videoPlayer.Init(VideoSource.Url);
                videoPlayer.endFun = VideoPlayEnd;
                // When Is43Scene reports true, only the z scale is zeroed and x and y are kept.
                // Otherwise Check169Scale fits the video image to the canvas root's width and
                // height.
                if (MyGirl.sceneMgr.Is43Scene())
                {
                    videoImgObj.transform.localScale = new Vector3(videoImgObj.transform.localScale.x,
                            videoImgObj.transform.localScale.y, 0.0f);
                }
                else
                {
                    RectTransform canvasRootRect = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                    MyGirl.sceneMgr.Check169Scale(new Vector3(canvasRootRect.rect.width, canvasRootRect.rect.height, 1.0f),
                            videoPlayer.videoImg);
                }
                string url =
                        MyGirl.resourcesMgr.load.GetVideo(videoName);
                // An empty URL leaves the player created but not playing. The back button below is
                // still added, so the view can be left.
                if (!string.IsNullOrEmpty(url))
                {
                    videoPlayer.SetUrlFrame(url, false, -1, -1);
                    videoPlayer.endFun = VideoPlayEnd;
                    videoPlayer.SetIsUpdateCheckEnd(true);
                    videoPlayer.Play();
                }
            }
            if (backBtnPrefab != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                // The phone-video flag picks which prefab the back button comes from, and both are
                // wired to BackBtnClick.
                if (!isPhoneVideo)
                {
                    if (backBtnPrefab != null)
                    {
                        GameObject btn = Instantiate(backBtnPrefab, parent);
                        btn.transform.localScale = Vector3.one;
                        backBtn = btn.GetComponent<Button>();
                        backBtn.onClick.AddListener(BackBtnClick);
                    }
                }
                else if (isPhoneVideo)
                {
                    if (videoPlayerBackBtnPrefab != null)
                    {
                        GameObject btn = Instantiate(videoPlayerBackBtnPrefab, parent);
                        btn.transform.localScale = Vector3.one;
                        backBtn = btn.GetComponent<Button>();
                        backBtn.onClick.AddListener(BackBtnClick);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The frame number is ignored, and reaching the end behaves exactly like pressing back.
    /// </summary>
    void VideoPlayEnd(long _frame)
    {
        BackBtnClick();
    }
}

/*
 * Runs a resource download with an optional size prompt and a progress panel. LoadingRes asks the
 * shared loading manager whether the video, audio and picture lists need loading. If they don't,
 * it closes and fires the completion callback at once; otherwise it may prompt and then starts the
 * load. Run folds the manager's per-request progress into a running total for the panel, and the
 * manager's finish handlers close this view and forward to the matching callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class YJUiLoadingRes : MonoBehaviour
{
    #region delegate

    public delegate void LoadingCompleteFun();
    public delegate void LoadingFailFun();
    public delegate void LoadingStartFun();

    #endregion

    #region public var

    public YJUiLoadingResNormal normal = null;

    /// <summary>
    /// The caller sets these before LoadingRes; each may be null and is checked before it is
    /// called.
    /// </summary>
    public LoadingCompleteFun loadingCompleteFun = null;
    public LoadingFailFun loadingFailFun = null;
    public LoadingStartFun loadingStartFun = null;
    #endregion

    #region private var

    private List<string> videoList = null;
    private List<string> audioList = null;
    private List<string> pictureList = null;
    private bool isTip = true; //是否弹框询问玩家下载
    /// <summary>
    /// Holds the finished requests plus the progress of the current one; Run divides it by
    /// loadingCount to get the fraction shown.
    /// </summary>
    private float totalLoad = 0f;
    private float loadingProgress = 0f;
    private float loadingCount = 0f;

    #endregion

    #region Init

    public void Init()
    {
        normal.Init();
    }

    #endregion

    #region public Fun

    public void Run(float _time)
    {
        if (MyGirl.loadingMgr.IsHaveWWW())
        {
            float _progress = MyGirl.loadingMgr.GetProgress();
            // Progress rises within one request, and a drop means the next request has started, so
            // the rest of the previous one plus the new progress is added. Example: 0.8 then 0.1
            // adds 0.2 + 0.1 = 0.3; with 3 requests, a total of 1.5 shows 0.5.
            if (_progress > loadingProgress)
            {
                totalLoad += (_progress - loadingProgress);
                loadingProgress = _progress;
            }
            else if (_progress < loadingProgress)
            {
                // A drop while totalLoad is still 0 is ignored, and loadingProgress keeps its old
                // value.
                if (totalLoad > 0)
                {
                    totalLoad += (1f - loadingProgress + _progress);
                    loadingProgress = _progress;
                }
            }

            if (normal != null)
            {
                normal.SetProgress(totalLoad / loadingCount);
            }
        }
    }

    public void Clear()
    {
        videoList = null;
        audioList = null;
        pictureList = null;
        isTip = true;
        totalLoad = 0f;
        loadingProgress = 0f;
        loadingCount = 0f;
    }

    public void UpdateUi()
    {
       
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        normal.Close();
        this.gameObject.SetActive(false);
    }

    public void LoadingRes(List<string> _videoList, List<string> _audioList, List<string> _pictureList, bool _isTip = true)
    {
        normal.Clear();
        normal.Open();
        isTip = _isTip;
        StartLoadingRes(_videoList, _audioList, _pictureList);
    }

    #endregion

    #region private Fun

    private void StartLoadingRes(List<string> _videoList, List<string> _audioList, List<string> _pictureList)
    {
        if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, _audioList, _pictureList))
        {
            videoList = _videoList;
            audioList = _audioList;
            pictureList = _pictureList;

            // On a local area network the download starts without asking; otherwise the download
            // size decides whether to prompt.
            if (MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                LoadingRes();
            }
            else
            {
                float _size = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                // A size of zero or less starts nothing from here.
                if (_size > 0)
                {
                    if (isTip)
                    {
                        MyGirl.sceneMgr.yj.ui.tip.Open1("需要下载" + _size.ToString() + "MB资源，是否下载？", true, true);
                        // The download starts only when the tip's OK button runs this callback.
                        MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = LoadingRes;
                    }
                    else
                    {
                        LoadingRes();
                    }
                }
            }
        }
        else
        {
            // Nothing needs loading, so the view closes and completion is reported at once.
            Close();
            if (loadingCompleteFun != null)
            {
                loadingCompleteFun();
            }
        }
    }

    private void LoadingRes()
    {
        if (loadingStartFun != null)
        {
            loadingStartFun();
        }

        // The counters restart for every load; loadingCount is the download count the manager
        // reports, used as the divisor in Run.
        totalLoad = 0f;
        loadingProgress = 0f;
        loadingCount = MyGirl.loadingMgr.loadingRes.GetDownLoadCount();

        Open();
        // Without the prompt the progress panel is closed, so only this view shows during the
        // load.
        if (isTip)
        {
            normal.Open();
        }
        else
        {
            normal.Close();
        }

        // Plain assignment replaces any handlers already set on the shared manager, so they must
        // be set before StartLoading.
        MyGirl.loadingMgr.loadingComplete = LoadingResComplete;
        MyGirl.loadingMgr.loadingFail = LoadingResFail;

        MyGirl.loadingMgr.StartLoading(videoList, audioList, pictureList);
    }

    private void LoadingResComplete()
    {
        Close();
        if (loadingCompleteFun != null)
        {
            loadingCompleteFun();
        }
    }

    private void LoadingResFail()
    {
        Close();
        if (loadingFailFun != null)
        {
            loadingFailFun();
        }
    }

    #endregion
}

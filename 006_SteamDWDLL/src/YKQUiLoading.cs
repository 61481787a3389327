/*
 * Tracks downloads run by the loading manager and shows their progress on a general or a wardrobe
 * loading page. Each start method creates its page if absent, resets the counters, hooks the
 * manager's complete and fail callbacks to this class, then starts the manager. Run reads the
 * manager's per-file progress and turns it into an overall fraction. On completion or failure, the
 * pages are destroyed before the caller's own callback runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class YKQUiLoading : MonoBehaviour
{
    public delegate void LoadingFunction();
    public LoadingFunction loadingComplete;
    public LoadingFunction loadingFail;

    private YKQUiLoadingPage loadingPage;
    private YKQUiLoadingWardrobePage loadingWardrobePage;

    /// <summary>
    /// totalLoad sums finished and partial files in file units, loadingProgress is the manager's
    /// last per-file value, and loadingCount is the expected file count.
    /// </summary>
    private float totalLoad;
    private float loadingProgress;
    private float loadingCount;

    public void Init()
    {
        loadingProgress = 0f;
        loadingCount = 0f;
    }

    public void Run(float _time)
    {
        if (MyGirl.loadingMgr.IsHaveWWW())
        {
            float progress = MyGirl.loadingMgr.GetProgress();
            if (progress > loadingProgress)
            {
                totalLoad += (progress - loadingProgress);
                loadingProgress = progress;
            }
            else if (progress < loadingProgress && totalLoad > 0)
            {
                totalLoad += (1 - loadingProgress + progress);
                loadingProgress = progress;
            }

            if (loadingPage != null)
            {
                // This is the overall fraction: with 1.5 of 3 files loaded, the page shows 0.5.
                loadingPage.SetProgress(totalLoad / loadingCount);
            }
            if (loadingWardrobePage != null)
            {
                loadingWardrobePage.SetProgress(totalLoad / loadingCount);
            }
        }
    }

    public void StartLoading(List<string> _videoList, List<string> _audioList, List<string> _pictureList = null)
    {
        //创建加载页面
        if (loadingPage == null && MyGirl.sceneMgr.ykq.resources.loadingPage != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
        {
            GameObject Obj = Instantiate(MyGirl.sceneMgr.ykq.resources.loadingPage, MyGirl.resourcesMgr.lab.canvasRoot.transform) as GameObject;
            Obj.transform.localScale = Vector3.one;
            Obj.transform.localPosition = Vector3.zero;
            loadingPage = Obj.GetComponent<YKQUiLoadingPage>();
            loadingPage.Init();
        }
        loadingProgress = 0f;
        totalLoad = 0;
        loadingCount = MyGirl.loadingMgr.loadingRes.GetDownLoadCount();

        // The callbacks are hooked before the manager starts, so its completion or failure always
        // reaches this class.
        MyGirl.loadingMgr.loadingComplete = LoadingComplete;
        MyGirl.loadingMgr.loadingFail = LoadingFail;
        MyGirl.loadingMgr.StartLoading(_videoList, _audioList, _pictureList);
    }

    public void StartLoadingResidueRes(int _resCount)
    {
        if (loadingPage == null && MyGirl.sceneMgr.ykq.resources.loadingPage != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
        {
            GameObject Obj = Instantiate(MyGirl.sceneMgr.ykq.resources.loadingPage, MyGirl.resourcesMgr.lab.canvasRoot.transform) as GameObject;
            Obj.transform.localScale = Vector3.one;
            Obj.transform.localPosition = Vector3.zero;
            loadingPage = Obj.GetComponent<YKQUiLoadingPage>();
            loadingPage.Init();
        }
        loadingProgress = 0f;
        totalLoad = 0;
        // The count comes from the caller instead of from the manager's list.
        loadingCount = _resCount;

        MyGirl.loadingMgr.loadingComplete = LoadingComplete;
        MyGirl.loadingMgr.loadingFail = LoadingFail;
        MyGirl.loadingMgr.StartLoadingResidueRes();
    }

    /// <summary>
    /// Uses the separate wardrobe page and loads no pictures.
    /// </summary>
    public void StartLoadingWardrobeRes(List<string> _videoList, List<string> _audioList)
    {
        //创建加载页面
        if (loadingWardrobePage == null && MyGirl.sceneMgr.ykq.resources.loadingWardrobePage != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
        {
            GameObject Obj = Instantiate(MyGirl.sceneMgr.ykq.resources.loadingWardrobePage, MyGirl.resourcesMgr.lab.canvasRoot.transform) as GameObject;
            Obj.transform.localScale = Vector3.one;
            Obj.transform.localPosition = Vector3.zero;
            loadingWardrobePage = Obj.GetComponent<YKQUiLoadingWardrobePage>();
            loadingWardrobePage.Init();
        }
        loadingProgress = 0f;
        totalLoad = 0;
        loadingCount = MyGirl.loadingMgr.loadingRes.GetDownLoadCount();

        MyGirl.loadingMgr.loadingComplete = LoadingComplete;
        MyGirl.loadingMgr.loadingFail = LoadingFail;
        MyGirl.loadingMgr.StartLoading(_videoList, _audioList, null);
    }

    /// <summary>
    /// Destroys whichever of the two pages exists and clears the references, so the next start
    /// recreates them.
    /// </summary>
    private void EndLoading()
    {
        if (loadingPage != null)
        {
            DestroyImmediate(loadingPage.gameObject);
            loadingPage = null;
        }
        if (loadingWardrobePage != null)
        {
            DestroyImmediate(loadingWardrobePage.gameObject);
            loadingWardrobePage = null;
        }
    }

    /// <summary>
    /// The pages are removed first, so the caller's callback runs with no loading page on screen.
    /// </summary>
    void LoadingComplete()
    {
        EndLoading();
        if (loadingComplete != null)
        {
            loadingComplete();
        }
    }

    void LoadingFail()
    {
        EndLoading();
        if (loadingFail != null)
        {
            loadingFail();
        }
    }
}

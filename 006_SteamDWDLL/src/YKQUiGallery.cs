/*
 * Runs the video gallery screen: it lists the videos of one chosen category in a horizontal scroll
 * view, plays a chosen video full screen on top of the list, and sends unlock, purchase and
 * home-background requests through the command manager. Init runs once. Show then resets the state
 * and calls btnBar.Show, which selects the first category, and that selection builds the list
 * through CreateVideoList. Gallery items report clicks back through SelectItem and UnSelectItem. A
 * download prompt or loading screen may sit between a request and its result, so playVideoName and
 * changeIndexBgID hold the pending video name and ID until the tip or loading callback fires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class YKQUiGallery : MonoBehaviour
{
    // 選擇的影片類別
    enum GalleryVideoType
    {
        NULL = 0,
        HY = 1, // 回憶
        FL = 2, // 福利
        ZC = 3, // 轉場
    }

    public Button backBtn;
    public YKQUiGalleryMyInfo myInfo;
    public YKQUiGalleryBuyPage buyPage;
    public YKQUiGalleryBtnBar btnBar;
    public ScrollRect videoScroll;

    /// <summary>
    /// Full canvas width, read once in Init. CreateVideoList uses it to decide whether the list
    /// needs extra room for the button bar.
    /// </summary>
    private float scrollWidth;
    private float scrollHeight;
    /// <summary>
    /// Starting local position of the scroll content, captured in Init so every reset scrolls back
    /// to the start.
    /// </summary>
    private Vector3 scrollPos;
    /// <summary>
    /// Content width when CreateVideoList finished, before any selection widened it. UnSelectItem
    /// restores this value.
    /// </summary>
    private float scrollCurrentWidth; // 目前影片列表長度

    private GalleryVideoType galleryVideoType;  // 選擇的影片類別

    private List<YKQUiGalleryItem> itemList = new List<YKQUiGalleryItem>();

    private MyRawImgVideoPlayer myVideoPlayer;
    private Button videoPlayerBackBtn;

    /// <summary>
    /// Name of the video waiting for a download prompt or loading callback to finish.
    /// </summary>
    private string playVideoName;

    /// <summary>
    /// Background ID kept for LoadingBgComplete after the download prompt and loading screen
    /// finish.
    /// </summary>
    private int changeIndexBgID;

    public void Init()
    {
        // 固定寬度為全螢幕
        scrollWidth = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width;
        scrollHeight = videoScroll.content.rect.height;
        videoScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(scrollWidth, scrollHeight);
        // Must be read after the resize and before any list is built, because resets return the
        // content to this value.
        scrollPos = videoScroll.content.localPosition;

        backBtn.onClick.AddListener(BackBtnClick);

        buyPage.Init();
        myInfo.Init();

        btnBar.Init();

        galleryVideoType = GalleryVideoType.NULL;

        playVideoName = string.Empty;

        changeIndexBgID = 0;

        // 先關閉
        Hide();
    }

    public void Run(float _time)
    {
    }

    // 更換畫面
    public void Show()
    {
        // These effects are turned back on in BackBtnClick.
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        // Resetting to NULL before btnBar.Show matters: the default HY click only rebuilds the
        // list when the type differs, so a type left at HY would leave the list empty.
        galleryVideoType = GalleryVideoType.NULL;

        playVideoName = string.Empty;

        changeIndexBgID = 0;

        scrollCurrentWidth = 0;

        MyGirl.sceneMgr.waitMask.SetData(transform, 0);
        MyGirl.sceneMgr.waitMask.Clear();

        // Pauses the home background video while the gallery is open. BackBtnClick plays it again.
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();

        videoScroll.content.localPosition = scrollPos;
        // Zero width until CreateVideoList sizes the content for the new items.
        videoScroll.content.sizeDelta = new Vector2(0, scrollHeight);

        myInfo.UpdateUi();

        btnBar.Show();

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    #region 按鈕事件
    // 按下返回按鈕
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Order matters here. Data is cleared and the home video resumes first, then Clear
        // destroys the items and any player, and only after hiding do the other screens recheck
        // their data and guide and restore the effects that Show turned off.
        MyGirl.sceneMgr.ykq.data.viedo.ClearAddList();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();

         Clear();
        Hide();
        
        MyGirl.sceneMgr.ykq.ui.live.CheckData();

        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }


    #endregion 按鈕事件

    // 清除
    public void Clear()
    {
        galleryVideoType = GalleryVideoType.NULL;

        playVideoName = string.Empty;

        changeIndexBgID = 0;

        scrollCurrentWidth = 0;

        btnBar.Clear();

        videoScroll.content.localPosition = scrollPos;
        videoScroll.content.sizeDelta = new Vector2(0, scrollHeight);

        if (myVideoPlayer != null)
        {
            GameObject.DestroyImmediate(myVideoPlayer.gameObject);
            myVideoPlayer = null;
        }

        if (videoPlayerBackBtn != null)
        {
            GameObject.DestroyImmediate(videoPlayerBackBtn.gameObject);
            videoPlayerBackBtn = null;
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject.DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();
    }

    // 更新畫面
    public void UpdateUi()
    {
        btnBar.UpdateUi();

        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }

    // 購買記憶影片失敗
    public void BuyMomeryFail(int _result)
    {
        // The error tip is shown first. Only result codes -3 and -6, or -5 and -8, then route its
        // OK button to a shop page; any other code leaves the tip's callback as it was.
        MyGirl.sceneMgr.ykq.ui.errorTip.BuyMomeryFial(_result);

        if (_result == -3 || _result == -6)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyMomeryFailTipOkBtnClickRMB;
        }
        else if (_result == -5 || _result == -8)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyMomeryFailTipOkBtnClickMoney;
        }
    }

    // 購買回憶影片失敗視窗確定按鈕事件
    void BuyMomeryFailTipOkBtnClickRMB()
    {
        Clear();
        Hide();
        // The flags choose which shop page opens: the first flag here, and the second flag in the
        // Money variant below.
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
    }
    // 購買回憶影片失敗視窗確定按鈕事件
    void BuyMomeryFailTipOkBtnClickMoney()
    {
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true, false);
    }


    // 解鎖回憶影片
    public void BuyHy()
    {
        // Config is looked up by the current story ID. If none exists, no prompt is shown and
        // nothing is sent.
        ConfigDefYKQ.YKQBase configData = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID());
        if (configData != null)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyHyOkClick;
            List<string> paramList = new List<string>()
            {
                configData.huiYiUnlock.ToString(),
            };
            // The unlock cost from the config is passed as the only text parameter of the confirm
            // tip.
            MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.ykq.Gallery(1, paramList), true);
        }
    }
    private void BuyHyOkClick()
    {
        // The wait mask stays up until the server reply reaches BuyHyComplete or BuyHyFail, and
        // both of them clear it.
        MyGirl.sceneMgr.waitMask.Open(string.Empty);
        MyGirl.commandMgr.ykq.UnLockHyVideo();
    }
    // 解鎖回憶影片完成
    public void BuyHyComplete()
    {
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Gallery(2, null), true);
    }

    // 解鎖回憶影片失敗
    public void BuyHyFail(int _result)
    {
        MyGirl.sceneMgr.waitMask.Clear();
        CheckBuyHyFail(_result);
    }
    // 解鎖回憶影片失敗 檢查失敗資料
    private void CheckBuyHyFail(int _result)
    {
        MyGirl.sceneMgr.ykq.ui.errorTip.UnLockHyVideoFail(_result);

        // Only result -1 makes the tip's OK button open the shop. Other failures just show the
        // error tip.
        if (_result == -1)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyHyFailTipOkBtnClick;
        }
    }
    // 解鎖回憶影片失敗視窗確定按鈕事件
    void BuyHyFailTipOkBtnClick()
    {
        Clear();
        Hide();

        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
    }

    // 更換首頁
    public void ChangeIndexBg(int _ID, string _videoName)
    {
        // An empty or null name is ignored, and neither the ID nor the name is stored.
        if (!string.IsNullOrEmpty(_videoName))
        {
            // Both values are kept in fields because the download path finishes later, in
            // LoadingBg and LoadingBgComplete.
            changeIndexBgID = _ID;

            playVideoName = _videoName;

            List<string> videoList = new List<string>() {
                playVideoName,
            };

            // 判斷是否需要下載下載影片資源
            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, null, null))
            {
                float downSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();

                List<string> paramList = new List<string>()
                {
                    downSize.ToString(),
                };

                // This path prompts whenever IsLoadingRes is true and does not check the size the
                // way VideoPlay does. The background change is sent only after the download
                // completes.
                MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, paramList), true);
                MyGirl.sceneMgr.tip.okBtnClickFun = LoadingBg;
                return;
            }
            else
            {
                MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
            }
        }
    }

    // 下載影片資源
    private void LoadingBg()
    {
        // Rebuilds the one-item list from playVideoName, which ChangeIndexBg set before the
        // prompt.
        List<string> videoList = new List<string>()
        {
            playVideoName,
        };

        // The callbacks are assigned before StartLoading so that a quick finish still reaches this
        // screen's handlers.
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingBgComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingBgFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(videoList, null, null);
    }
    // 載入影片資源完成
    private void LoadingBgComplete()
    {
        MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
    }
    // 載入影片資源失敗
    private void LoadingBgFail()
    {
    }


    // 播放影片
    public void VideoPlay(string _videoName)
    {
        // Null or empty names are ignored. The name is stored so LoadingRes and the private
        // VideoPlay can read it after the prompt.
        if (!string.IsNullOrEmpty(_videoName))
        {
            playVideoName = _videoName;

            List<string> videoList = new List<string>()
            {
                _videoName,
            };

            // 判斷是否需要下載下載影片資源
            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, null, null))
            {
                float downSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();

                // If a download is reported as needed but its size is zero or less, no prompt
                // opens and nothing plays.
                if (downSize > 0)
                {
                    List<string> paramList = new List<string>()
                    {
                        downSize.ToString(),
                    };

                    MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, paramList), true);
                    MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                }
            }
            else
            {
                VideoPlay();
            }
        }
    }

    // 下載影片資源
    private void LoadingRes()
    {
        List<string> videoList = new List<string>()
        {
            playVideoName,
        };

        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(videoList, null, null);
    }
    // 載入影片資源完成
    private void LoadingResComplete()
    {
        VideoPlay();
    }
    // 載入影片資源失敗
    private void LoadingResFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Gallery(3, null), true);
    }


    /// <summary>
    /// Builds a full-screen player and a back button as children of this screen. Both are removed
    /// by VideoPlayerBackBtnClick, which runs when the user presses back or when playback ends.
    /// </summary>
    private void VideoPlay()
    {
        // Destroys any earlier player and back button first, so at most one of each exists.
        VideoPlayerBackBtnClick();

        // The wait mask and the stopped background music are both undone in
        // VideoPlayerBackBtnClick.
        MyGirl.sceneMgr.waitMask.Open(string.Empty);
        MyGirl.sound.StopBgMusic();

        if ((MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null) && (MyGirl.resourcesMgr.lab.canvasRoot != null))
        {
            GameObject videoPlayerObj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, transform);
            videoPlayerObj.transform.localPosition = Vector3.zero;

            myVideoPlayer = videoPlayerObj.GetComponent<MyRawImgVideoPlayer>();
            myVideoPlayer.Init(UnityEngine.Video.VideoSource.Url);
            myVideoPlayer.endFun = VideoPlayEnd;

            // In the 4:3 scene only the z scale is set to 1 and the prefab's x and y scale are
            // kept. Other scenes scale the video image to the canvas size.
            if (MyGirl.sceneMgr.Is43Scene())
            {
                videoPlayerObj.transform.localScale = new Vector3(videoPlayerObj.transform.localScale.x, videoPlayerObj.transform.localScale.y, 1);
            }
            else
            {
                RectTransform rect = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                MyGirl.sceneMgr.Check169Scale(new Vector3(rect.rect.width, rect.rect.height, 1), myVideoPlayer.videoImg);
            }

            string filePath = MyGirl.resourcesMgr.load.GetVideo(playVideoName);
            // If no file path is found, the player object still exists but never starts, and the
            // back button below is what removes it.
            if (!string.IsNullOrEmpty(filePath))
            {
                myVideoPlayer.SetUrlFrame(filePath, false, -1L, -1L);
                myVideoPlayer.endFun = VideoPlayEnd;
                myVideoPlayer.SetIsUpdateCheckEnd(true);
                myVideoPlayer.Play();
            }
        }

        // 創建影片播放的返回按鈕
        if ((MyGirl.sceneMgr.ykq.resources.backBtn != null) && (MyGirl.resourcesMgr.lab.canvasRoot != null))
        {
            GameObject bg = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.backBtn, transform);
            bg.transform.localScale = Vector3.one;

            MyButton myButton = bg.GetComponent<MyButton>();
            myButton.Init();

            RectTransform rect = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();

            // Places the button half its own size inside the canvas's top-right extent, relative
            // to this screen's origin. For example, a 1920×1080 canvas and a 100×80 button give
            // (910, 500).
            bg.transform.localPosition = new Vector3(rect.rect.width / 2 - myButton.GetWidth() / 2, rect.rect.height / 2 - myButton.GetHeight() / 2, 0);

            videoPlayerBackBtn = bg.GetComponent<Button>();
            videoPlayerBackBtn.onClick.AddListener(VideoPlayerBackBtnClick);
        }
    }
    /// <summary>
    /// The frame argument is ignored. Reaching the end closes the player exactly as the back button
    /// does.
    /// </summary>
    private void VideoPlayEnd(long _frame)
    {
        VideoPlayerBackBtnClick();
    }
    // 按影片返回按鈕
    private void VideoPlayerBackBtnClick()
    {
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sound.PlayBgMusic();

        if (myVideoPlayer != null)
        {
            GameObject.DestroyImmediate(myVideoPlayer.gameObject);
            myVideoPlayer = null;
        }

        if (videoPlayerBackBtn != null)
        {
            GameObject.DestroyImmediate(videoPlayerBackBtn.gameObject);
            videoPlayerBackBtn = null;
        }
    }


    // 選擇回憶類
    public bool SelectGalleryHY()
    {
        // Returns true only when the category actually changes, and the button bar moves its
        // highlight only then. Choosing the current category again does not rebuild the list.
        if (galleryVideoType != GalleryVideoType.HY)
        {
            galleryVideoType = GalleryVideoType.HY;

            CreateVideoList();
            return true;
        }

        return false;
    }
    // 選擇福利類
    public bool SelectGalleryFL()
    {
        if (galleryVideoType != GalleryVideoType.FL)
        {
            galleryVideoType = GalleryVideoType.FL;

            CreateVideoList();
            return true;
        }

        return false;
    }
    // 選擇轉場類
    public bool SelectGalleryZC()
    {
        if (galleryVideoType != GalleryVideoType.ZC)
        {
            galleryVideoType = GalleryVideoType.ZC;

            CreateVideoList();
            return true;
        }

        return false;
    }

    // 建立影片列表
    private void CreateVideoList()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject.DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        videoScroll.content.localPosition = scrollPos;
        videoScroll.content.sizeDelta = new Vector2(0, scrollHeight);

        scrollCurrentWidth = 0;

        // 創建項目
        if (MyGirl.sceneMgr.ykq.resources.galleryItem != null)
        {
            List<ConfigDefYKQ.YKQVideo> videoList = null;
                 // With a NULL type no list is fetched, so the content stays empty.
                 if (galleryVideoType == GalleryVideoType.HY)   { videoList = MyGirl.configMgr.ykq.GetVideoList(YKQDataVideoDef.TYPE_HY);   }   // 回憶影片
            else if (galleryVideoType == GalleryVideoType.FL)   { videoList = MyGirl.configMgr.ykq.GetVideoList(YKQDataVideoDef.TYPE_FL);   }   // 福利影片
            else if (galleryVideoType == GalleryVideoType.ZC)   { videoList = MyGirl.configMgr.ykq.GetVideoList(YKQDataVideoDef.TYPE_ZC);   }   // 轉場影片

            if ((videoList != null) && (videoList.Count > 0))
            {
                float currentX = 0;
                float currentWidth = 0;

                // Each item is placed its width minus 100 after the previous one, so neighbours
                // overlap by 100. With 400-wide items, five items sit at x = 0, 300, 600, 900 and
                // 1200, and currentWidth ends at 1500.
                float spaceWidth = 100;

                for (int i = 0; i < videoList.Count; i++)
                {
                    GameObject itemObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.galleryItem, videoScroll.content);
                    itemObj.transform.localScale = Vector3.one;
                    itemObj.transform.localPosition = new Vector3(currentX, 0, 0);

                    YKQUiGalleryItem itemCs = itemObj.GetComponent<YKQUiGalleryItem>();
                    itemCs.Init();
                    itemCs.SetData(videoList[i]);

                    currentX += itemCs.GetItemWidth() - spaceWidth;
                    currentWidth += itemCs.GetItemWidth() - spaceWidth;

                    itemList.Add(itemCs);

                    // The content only grows here, never shrinks, and it is sized to the running
                    // total once that total passes the current width.
                    if (currentWidth > videoScroll.content.rect.width)
                    {
                        videoScroll.content.sizeDelta = new Vector2(currentWidth, scrollHeight);
                    }
                }

                // If the list is wider than the screen minus the button bar, the bar width plus
                // 100 is added so the last items can scroll out from under the bar. For example,
                // with a 1920 screen and a 300 bar, a 1500 list is left as is, while 1700 becomes
                // 2100.
                if (videoScroll.content.rect.width > scrollWidth - btnBar.GetBarWidth())
                {
                    videoScroll.content.sizeDelta = new Vector2(videoScroll.content.rect.width + btnBar.GetBarWidth() + spaceWidth, scrollHeight);
                }

                // Recorded after the padding so UnSelectItem can return to this width.
                scrollCurrentWidth = videoScroll.content.rect.width;
            }
        }
    }

    // 選擇項目
    public void SelectItem(YKQUiGalleryItem _item)
    {
        if (_item != null)
        {
            float addWidth = 0;

            // addWidth is still 0 until the loop reaches the selected item, so only items after it
            // are shifted.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i] == _item)
                {
                    // This is the extra width the item gains at its select scale. For example,
                    // width 400 at scale 1.5 gives 200, so the selected item moves 40 right, each
                    // later item moves 140 right, and the content grows by 140.
                    addWidth = (itemList[i].GetItemWidth() * itemList[i].GetSelectScale()) - itemList[i].GetItemWidth();

                    itemList[i].Select();

                    Vector3 itemPos = itemList[i].transform.localPosition;
                    itemPos.x += addWidth * 0.2f;
                    itemList[i].transform.localPosition = itemPos;
                }

                if ((addWidth != 0) && (itemList[i] != _item))
                {
                    Vector3 itemPos = itemList[i].transform.localPosition;
                    itemPos.x += addWidth * 0.7f;
                    itemList[i].transform.localPosition = itemPos;
                }
            }

            float contentWidth = videoScroll.content.rect.width + (addWidth * 0.7f);
            videoScroll.content.sizeDelta = new Vector2(contentWidth, scrollHeight);
        }
    }
    // 取消選擇項目
    public void UnSelectItem(YKQUiGalleryItem _item)
    {
        // Every item is unselected, not just the one passed in. The content width is reset even
        // when the item is null.
        if (_item != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].UnSelect();
            }
        }

        // Only the content width is restored here. The item positions that SelectItem shifted are
        // left as they are.
        videoScroll.content.sizeDelta = new Vector2(scrollCurrentWidth, scrollHeight);
    }
}

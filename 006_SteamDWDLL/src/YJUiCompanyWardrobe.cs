/*
 * Runs the wardrobe panel: a scrollable three-column grid of items built once from config,
 * selection with a highlight and a cooldown, and loading of an item's preview video, voice clips
 * and index background. Init records the scroll content's position and size, builds the grid and
 * closes the panel. SelectItem and UseItem store the pending video name and background ID,
 * register callbacks on the shared loader and start it. The callbacks play the preview on the
 * company index page, change the index background and clear the pending fields. Open and Close
 * both call Clear, which resets scroll, selection, cooldown and pending loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyWardrobe : MonoBehaviour
{
    public Sprite selectSprite;
    public Sprite normalSprite;
    public YJUiCompanyWardrobeItem wardrobeItemPrefab;

    public Button closeBtn;
    public ScrollRect itemScroll;

    /// <summary>
    /// These are captured in Init before any item is added. scrollWidth positions the columns, and
    /// scrollPos is where Clear returns the scroll content.
    /// </summary>
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;

    private List<YJUiCompanyWardrobeItem> itemList = new List<YJUiCompanyWardrobeItem>();
    private YJUiCompanyWardrobeItem currentSelectItem;
    /// <summary>
    /// Zero means no selection cooldown is running. SelectItem sets it to Time.time, and Run clears
    /// it once the configured interval has passed.
    /// </summary>
    private float startSelectTime;

    /// <summary>
    /// These pending load targets are read by the loader callbacks. They must be set before a load
    /// starts, and they are reset on completion, failure or Clear.
    /// </summary>
    private string loadWardrobeVideo;
    private int loadBgVideoID;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        scrollPos = itemScroll.content.localPosition;
        scrollWidth = itemScroll.content.rect.width;
        scrollHeight = itemScroll.content.rect.height;
        CreateItem();
        this.Close();
    }

    private void CloseBtnClick()
    {
        this.Close();
    }

    public void Run(float _time)
    {
        // _time is compared with a value taken from Time.time, so callers must pass the same clock
        // each frame. With a 1 second interval, a selection at 10.0 allows the next one from 11.0.
        if (startSelectTime != 0)
        {
            if (_time - startSelectTime >= MyGirl.configMgr.yj.GetBase().wardrobeSelectInterval)
            {
                startSelectTime = 0;
            }
        }
    }

    public void Clear()
    {
        itemScroll.content.localPosition = scrollPos;
        currentSelectItem = null;
        startSelectTime = 0;
        loadWardrobeVideo = string.Empty;
        loadBgVideoID = 0;
    }

    public void UpdateUi()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }

    public void Open()
    {
        this.Clear();
        this.UpdateUi();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.Clear();
        this.gameObject.SetActive(false);
    }

    public void SelectItem(YJUiCompanyWardrobeItem _item)
    {
        if (_item != null)
        {
            // Calls made during the cooldown are ignored entirely, including the highlight change.
            if (startSelectTime == 0)
            {
                startSelectTime = Time.time;
                // Every item is visited, so the chosen one gets the selected sprite and all others
                // are reset to the normal one.
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i] == _item)
                    {
                        currentSelectItem = itemList[i];
                        itemList[i].itemImg.sprite = selectSprite;
                        List<string> videoList = new List<string>();
                        videoList.Add(_item.GetWardrobeVideoName());
                        loadWardrobeVideo = _item.GetWardrobeVideoName();
                        bool isLoadingWardrobe = MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, null, null);
                        // When IsLoadingRes returns true, the video goes through LoadingWardrobe
                        // and is played from LoadingWardrobeComplete. Otherwise it plays on the
                        // index page at once.
                        if (isLoadingWardrobe)
                        {
                            LoadingWardrobe(videoList, null);
                        }
                        else
                        {
                            MyGirl.sceneMgr.yj.ui.company.index.PlayWardrobeVideo(_item.GetWardrobeVideoName());
                        }
                    }
                    else
                    {
                        itemList[i].itemImg.sprite = normalSprite;
                    }
                }
            }
        }
    }

    public void UseItem(YJUiCompanyWardrobeItem _item)
    {
        if (_item != null)
        {
            // An item whose video ID has no config entry is ignored.
            ConfigDefYJ.YJVideo videoData = MyGirl.configMgr.yj.GetVideo(_item.GetVideoID());
            if (videoData != null)
            {
                List<string> videoList = new List<string>();
                videoList.Add(_item.GetWardrobeVideoName());
                loadWardrobeVideo = _item.GetWardrobeVideoName();
                // The item's four voice clip names are passed with each of the three loads below.
                List<string> audioList = new List<string>();
                audioList.Add(_item.GetAudio0());
                audioList.Add(_item.GetAudio1());
                audioList.Add(_item.GetAudio2());
                audioList.Add(_item.GetAudio3());
                List<string> bgVideoList = new List<string>();
                bgVideoList.Add(videoData.name);
                loadBgVideoID = _item.GetVideoID();
                bool isLoadingWardrobe = MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, audioList, null);
                bool isLoadingBg = MyGirl.loadingMgr.loadingRes.IsLoadingRes(bgVideoList, null, null);
                // The two checks choose the load. If only the background check is true, the
                // preview plays now and the background is loaded. If only the preview check is
                // true, the preview is loaded and the background changes now. The last branch runs
                // both when both are true and when neither is, and it loads everything in one
                // list.
                if (!isLoadingWardrobe && isLoadingBg)
                {
                    MyGirl.sceneMgr.yj.ui.company.index.PlayWardrobeVideo(_item.GetWardrobeVideoName());
                    LoadingBg(bgVideoList, audioList);
                }
                else if (isLoadingWardrobe && !isLoadingBg)
                {
                    LoadingWardrobe(videoList, audioList);
                    MyGirl.commandMgr.yj.ChangeIndexBg(_item.GetVideoID());
                }
                else
                {
                    videoList.Add(videoData.name);
                    LoadingWardrobeAndBg(videoList, audioList);
                }
            }
        }
    }

    /// <summary>
    /// Registered as the start callback of every load here, this pauses the index preview while the
    /// loader runs.
    /// </summary>
    private void LoadingStart()
    {
        if (MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Pause();
        }
    }

    private void LoadingWardrobe(List<string> _videoList, List<string> _audioList)
    {
        // The loader holds one set of callbacks, so each Loading method overwrites whatever an
        // earlier caller registered.
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingWardrobeComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingWardrobeFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null);
    }

    private void LoadingWardrobeComplete()
    {
        MyGirl.sceneMgr.yj.ui.company.index.PlayWardrobeVideo(loadWardrobeVideo);
        // The pending fields are emptied after use, so a later callback does not reuse this item's
        // values.
        loadWardrobeVideo = string.Empty;
        loadBgVideoID = 0;
    }

    private void LoadingWardrobeFail()
    {
        loadWardrobeVideo = string.Empty;
        loadBgVideoID = 0;
        // On failure, the preview paused by LoadingStart resumes.
        if (MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Play();
        }
    }

    private void LoadingBg(List<string> _videoList, List<string> _audioList)
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingBgComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingBgFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null);
    }

    private void LoadingBgComplete()
    {
        // The preview was already played in UseItem before this load, so completion only resumes
        // it after the LoadingStart pause and then applies the background.
        if (MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Play();
        }
        MyGirl.commandMgr.yj.ChangeIndexBg(loadBgVideoID);
        loadWardrobeVideo = string.Empty;
        loadBgVideoID = 0;
    }

    private void LoadingBgFail()
    {
        if (MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Play();
        }
        loadWardrobeVideo = string.Empty;
        loadBgVideoID = 0;
    }

    private void LoadingWardrobeAndBg(List<string> _videoList, List<string> _audioList)
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingWardrobeAndBgComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingWardrobeAndBgFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null);
    }

    private void LoadingWardrobeAndBgComplete()
    {
        MyGirl.sceneMgr.yj.ui.company.index.PlayWardrobeVideo(loadWardrobeVideo);
        MyGirl.commandMgr.yj.ChangeIndexBg(loadBgVideoID);
        loadWardrobeVideo = string.Empty;
        loadBgVideoID = 0;
    }

    private void LoadingWardrobeAndBgFail()
    {
        if (MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Play();
        }
        loadWardrobeVideo = string.Empty;
        loadBgVideoID = 0;
    }

    private void CreateItem()
    {
        List<ConfigDefYJ.YJWardrobe> config = MyGirl.configMgr.yj.GetWardrobeList();
        if (config != null && config.Count > 0 && wardrobeItemPrefab != null)
        {
            float itemWidth = wardrobeItemPrefab.GetWidth();
            float itemHeight = wardrobeItemPrefab.GetHeight();
            float itemAdd0 = 10;
            float itemAdd1 = 10;
            // The first column's x is half the content width minus one and a half item widths and
            // one gap. For example, content width 600 and item width 160 give x 50, then 220 and
            // 390.
            float itemMoveX = scrollWidth / 2 - itemWidth - itemWidth / 2 - itemAdd0;
            float itemMoveY = 0;

            float totalHeight = 0;
            int itemXCount = 0;
            for (int i = 0; i < config.Count; i++)
            {
                GameObject item = Instantiate(wardrobeItemPrefab.gameObject, itemScroll.content.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = new Vector3(itemMoveX, itemMoveY, 0);
                YJUiCompanyWardrobeItem _itemUi = item.GetComponent<YJUiCompanyWardrobeItem>();
                _itemUi.Init();
                _itemUi.SetData(config[i]);
                itemList.Add(_itemUi);
                // Height is added once at the start of each row, so 7 items make 3 rows and a
                // total of 3 × (itemHeight + 10).
                if (itemXCount == 0)
                {
                    totalHeight += itemHeight + itemAdd1;
                }
                itemXCount += 1;
                // After the third item in a row, x returns to the first column and y moves down by
                // one item height plus the gap.
                if (itemXCount >= 3)
                {
                    itemMoveX = scrollWidth / 2 - itemWidth - itemWidth / 2 - itemAdd0;
                    itemMoveY -= itemHeight + itemAdd1;
                    itemXCount = 0;
                }
                else
                {
                    itemMoveX += itemWidth + itemAdd0;
                }
            }

            // The content only grows. It is never set below its designed height.
            if (totalHeight > itemScroll.content.rect.height)
            {
                itemScroll.content.sizeDelta = new Vector2(scrollWidth, totalHeight);
            }
        }
    }

    /// <summary>
    /// Forwards the result code to the error tip unchanged.
    /// </summary>
    public void WardrobeBuyFail(int _result)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.CompanyWardrobeBuyFail(_result);
    }

    public YJUiCompanyWardrobeItem GetCurrentItem()
    {
        return currentSelectItem;
    }

    public YJUiCompanyWardrobeItem GetVideoItem()
    {
        // If nothing is selected, this falls back to the item whose video ID matches the role's
        // index background and selects it. Failing that, it returns the first item without
        // selecting it. An empty list gives null.
        if (currentSelectItem != null)
        {
            return currentSelectItem;
        }
        if (itemList != null && itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].GetVideoID() == MyGirl.sceneMgr.yj.data.role.indexBgID)
                {
                    // SelectItem does nothing while the cooldown runs. In that case
                    // currentSelectItem stays null and null is returned.
                    this.SelectItem(itemList[i]);
                    return currentSelectItem;
                }
            }
            return itemList[0];
        }
        return null;
    }
}

/*
 * Shows one wardrobe entry from a config record and turns its buttons into wardrobe actions.
 * SetData copies the entry's ID and file names, then picks which price and which button to show
 * from the player's items, ownership and current background. UpdateUi re-runs SetData using the
 * stored ID. Clicking the entry selects it on the wardrobe panel, buying sends an unlock command,
 * and using it checks which of the preview and background resources still need loading and picks
 * the matching wardrobe call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 衣柜列表子项;
/// </summary>
public class YKQUiWardrobeListItem : MonoBehaviour
{
    public Image itemImg;
    public Button itemBtn;
    public RawImage icon;
    public Text nameText;
    public Button useBtn;
    public Image usingImg;
    public Button buyBtn;
    public Image buyBtnEquipIcon;
    public Image buyBtnMoneyIcon;
    public Image buyBtnDiamondIcon;
    public Text buyBtnText;
    
    /// <summary>
    /// The entry's config ID; UpdateUi, the use and buy commands and the wardrobe's
    /// current-background match all key on it.
    /// </summary>
    private int videoID; //视频ID;
    private string videoName; //视频表情名;
    private string playVideoName; //播放视频名;
    /// <summary>
    /// audio0 to audio3 hold the record's audio1 to audio4 fields, in that order.
    /// </summary>
    private string audio0; //音频0名字;
    private string audio1; //音频1名字;
    private string audio2; //音频2名字;
    private string audio3; //音频3名字;

    //购买类型;
    enum BuyType
    {
        NULL = 0, //未知;
        MONEY = 1, //钱;
        DIAMOND = 2, //钻石;
        EQUIP = 3, //道具;
    }
    /// <summary>
    /// Reset to NULL by Clear and set only by SetData.
    /// </summary>
    private BuyType buyType; //购买类型;

    /// <summary>
    /// 初始化;
    /// </summary>
    public void Init()
    {
        // Listeners are added once per entry object; Clear then hides every button until SetData
        // runs.
        useBtn.onClick.AddListener(UseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        itemBtn.onClick.AddListener(ItemBtnClick);
        Clear();
    }

    /// <summary>
    /// Item按钮点击事件;
    /// </summary>
    private void ItemBtnClick()
    {
        // Goes through SelectItem, so clicks inside the throttle window are dropped.
        MyGirl.sceneMgr.ykq.ui.wardrobe.SelectItem(this);
    }

    /// <summary>
    /// 使用按钮点击事件;
    /// </summary>
    private void UseBtnClick()
    {
        // Nothing happens when the config has no video for this ID.
        var video = MyGirl.configMgr.ykq.GetVideo(videoID);
        if (video != null)
        {
            var playVideoList = new List<string>();
            playVideoList.Add(playVideoName);
            var audioList = new List<string>();
            audioList.Add(audio0);
            audioList.Add(audio1);
            audioList.Add(audio2);
            audioList.Add(audio3);
            var indexBgList = new List<string>();
            indexBgList.Add(video.name);
            // Runs two checks: the preview with its four clips, and the background video alone;
            // the pair of results picks one of the paths below.
            bool isLoadingPlayVideo = MyGirl.loadingMgr.loadingRes.IsLoadingRes(playVideoList, audioList);
            bool isLoadingIndexBgVideo = MyGirl.loadingMgr.loadingRes.IsLoadingRes(indexBgList);
            //如果只是主界面背景图没有加载的话;
            if (!isLoadingPlayVideo && isLoadingIndexBgVideo)
            {
                // Only the background is missing: the preview plays now, and ChangeIndexBg prompts
                // for the background download before sending the command.
                MyGirl.sceneMgr.ykq.ui.wardrobe.PlayItemVideo(playVideoName);
                MyGirl.sceneMgr.ykq.ui.wardrobe.ChangeIndexBg(video.id, video.name);
            }
            //如果只是预览视频没被加载的话
            else if (isLoadingPlayVideo && !isLoadingIndexBgVideo)
            {
                // Only the preview is missing: SelectItem handles its download prompt while the
                // background command goes out at once.
                MyGirl.sceneMgr.ykq.ui.wardrobe.SelectItem(this);
                MyGirl.commandMgr.ykq.ChangeIndexBg(videoID);
            }
            else
            {
                // Both or neither are missing: the background name joins the video list and one
                // combined call decides whether to prompt. With nothing missing, it changes the
                // background and plays the preview right away.
                playVideoList.Add(video.name);
                MyGirl.sceneMgr.ykq.ui.wardrobe.ChangeIndexBgAndItemVideo(playVideoList, audioList, video.id, video.name, this);
            }  
        }
    }

    /// <summary>
    /// 购买按钮点击事件;
    /// </summary>
    private void BuyBtnClick()
    {
        // Sends the unlock request for this entry's ID; no cost is checked here.
        MyGirl.commandMgr.ykq.UnlockWardrobe(videoID);
    }

    /// <summary>
    /// 刷新;
    /// </summary>
    public void Run(float _time)
    {
    }

    /// <summary>
    /// 刷新界面;
    /// </summary>
    public void UpdateUi()
    {
        // Clear runs first so buttons from the previous state do not stay visible; an entry whose
        // ID has no record stays blank.
        Clear();
        var data = MyGirl.configMgr.ykq.GetWardrobe(videoID);
        if (data != null)
        {
            SetData(data);
        }
    }

    /// <summary>
    /// 清除;
    /// </summary>
    public void Clear()
    {
        buyType = BuyType.NULL;
        nameText.text = string.Empty;
        usingImg.gameObject.SetActive(false);
        useBtn.gameObject.SetActive(false);
        buyBtn.gameObject.SetActive(false);
        buyBtnEquipIcon.gameObject.SetActive(false);
        buyBtnDiamondIcon.gameObject.SetActive(false);
        buyBtnMoneyIcon.gameObject.SetActive(false);
        buyBtnText.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置Data;
    /// </summary>
    /// <param name="_data"></param>
    public void SetData(ConfigDefYKQ.YKQWardrobe _data)
    {
        if (_data != null)
        {
            videoID = _data.id;
            videoName = _data.name;
            playVideoName = _data.playvideo;
            audio0 = _data.audio1;
            audio1 = _data.audio2;
            audio2 = _data.audio3;
            audio3 = _data.audio4;
            nameText.text = _data.title;
            var equip = MyGirl.sceneMgr.ykq.data.equip.GetEquip(_data.itemid);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
            icon.SetNativeSize();
            // Price priority is items when the player holds at least itemnum of itemid (itemnum 0
            // never qualifies), else diamonds when price > 0, else money when money > 0. With none
            // of these, the buy button shows no icon or number. Example: itemnum 2, holding 1 and
            // price 30 gives diamonds with text 30.
            if (equip != null && _data.itemnum != 0 && equip.count >= _data.itemnum)
            {
                buyType = BuyType.EQUIP;
                buyBtnEquipIcon.gameObject.SetActive(true);
                buyBtnDiamondIcon.gameObject.SetActive(false);
                buyBtnMoneyIcon.gameObject.SetActive(false);
                buyBtnText.gameObject.SetActive(true);
                buyBtnText.text = _data.itemnum.ToString();
            }
            else if (_data.price > 0)
            {
                buyType = BuyType.DIAMOND;
                buyBtnEquipIcon.gameObject.SetActive(false);
                buyBtnDiamondIcon.gameObject.SetActive(true);
                buyBtnMoneyIcon.gameObject.SetActive(false);
                buyBtnText.gameObject.SetActive(true);
                buyBtnText.text = _data.price.ToString();
            }
            else if (_data.money > 0)
            {
                buyType = BuyType.MONEY;
                buyBtnEquipIcon.gameObject.SetActive(false);
                buyBtnDiamondIcon.gameObject.SetActive(false);
                buyBtnMoneyIcon.gameObject.SetActive(true);
                buyBtnText.gameObject.SetActive(true);
                buyBtnText.text = _data.money.ToString();
            }

            // Owned and not in use shows the use button, owned and in use shows the in-use mark,
            // and not owned shows the buy button. An entry is in use when its ID equals the role's
            // indexBgID.
            bool isHave = MyGirl.sceneMgr.ykq.data.wardrobe.IsHave(_data.id);
            bool isUse = false;
            if (_data.id == MyGirl.sceneMgr.ykq.data.role.indexBgID)
            {
                isUse = true;
            }

            if (isHave)
            {
                if (!isUse)
                {
                    useBtn.gameObject.SetActive(true);
                }
                else
                {
                    usingImg.gameObject.SetActive(true);
                }
            }
            else
            {
                buyBtn.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 获取宽度;
    /// </summary>
    /// <returns></returns>
    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }

    /// <summary>
    /// 获取高度;
    /// </summary>
    /// <returns></returns>
    public float GetHeight()
    {
        // Adds a fixed 65 to the image height, and the wardrobe uses the result as its row height;
        // for example, an image 200 high gives 265.
        return itemImg.rectTransform.rect.height + 65f;
    }

    /// <summary>
    /// 获取播放用的视频名;
    /// </summary>
    /// <returns></returns>
    public string GetPlayVideoName()
    {
        return playVideoName;
    }

    /// <summary>
    /// 获取背景图视频名;
    /// </summary>
    /// <returns></returns>
    public string GetVideoName()
    {
        return videoName;
    }

    /// <summary>
    /// 获取ID;
    /// </summary>
    /// <returns></returns>
    public int GetVideoID()
    {
        return videoID;
    }

    /// <summary>
    /// 获取音频0名;
    /// </summary>
    /// <returns></returns>
    public string GetAudio0()
    {
        return audio0;
    }

    /// <summary>
    /// 获取音频1名;
    /// </summary>
    /// <returns></returns>
    public string GetAudio1()
    {
        return audio1;
    }

    /// <summary>
    /// 获取音频2名;
    /// </summary>
    /// <returns></returns>
    public string GetAudio2()
    {
        return audio2;
    }

    /// <summary>
    /// 获取音频3名;
    /// </summary>
    /// <returns></returns>
    public string GetAudio3()
    {
        return audio3;
    }
}

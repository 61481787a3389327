/*
 * Renders one character card from the character config and the player's save data for a stored ID:
 * icon or video, name, level, quality frame, piece count, labels, lock mask and level-up arrow.
 * Init has to run first, since it wires the click, hides the optional parts, records the base
 * scale and sets the visibility flags. SetData then stores the ID and flags and calls UpdateUi,
 * which reads everything again by that ID. UpdateUi also records the label IDs it places, and
 * CheckSameLabelTypeAndSet and AniLabelIcon later work from those slots. AddScale and ReduceScale
 * resize the card, and ReduceScale never goes below the scale captured in Init.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class YJUiCard : MonoBehaviour
{
    /// <summary>
    /// The handler receives the clicked card, so one handler can serve many cards.
    /// </summary>
    public delegate void CardClick(YJUiCard _card);     // 点击卡牌的委托

    public Sprite frameS;                               // 边框图片
    public Sprite frameA;
    public Sprite frameB;
    public Sprite frameC;

    public Sprite qualityS;                             // 品质图片
    public Sprite qualityA;
    public Sprite qualityB;
    public Sprite qualityC;

    public Sprite pieceS;                               // 碎片图片
    public Sprite pieceA;
    public Sprite pieceB;
    public Sprite pieceC;

    public CardClick clickFun;                          // 点击的委托

    public Button cardBtn;                              // 按钮
    public Image frameImg;                              // 边框
    public Image maskImg;                               // 蒙罩
    public Image qualityIcon;                           // 品质图标
    public Text nameText;                               // 名称
    public Text levelText;                              // 等级
    public Image levelUpArrowImg;                       // 升级提示箭头
    public RawImage icon;                               // 卡牌图标
    public MyRawImgVideoPlayer videoIcon;               // 视频图标
    public Image pieceIcon;                             // 卡碎图标
    public Text pieceText;                              // 卡碎数量
    public List<Image> labelIconList;                   // 标签图片列表

    /// <summary>
    /// Read in Init. ReduceScale clamps to it and IsSameScale compares against it.
    /// </summary>
    Vector3 cardScale;                                  // 卡牌的大小
    int ID;                                             // 索引
    bool isShowLabelIcon;                               // 是否显示标签
    bool isShowQualityIcon;                             // 是否显示品质
    bool isShowPieceIcon;                               // 是否显示碎片
    bool isShowMask;                                    // 是否显示蒙罩
    bool isShowLevel;                                   // 是否显示等级
    bool isShowLevelUpArrow;                            // 是否显示升级提示箭头

    // 标签ID列表
    List<int> labelIDList = new List<int>();

    // 初始化
    public void Init()
    {
        cardBtn.onClick.AddListener(CardBtnClick);

        icon.gameObject.SetActive(false);
        maskImg.gameObject.SetActive(false);
        qualityIcon.gameObject.SetActive(false);

        // 视频图标初始化
        videoIcon.Init(VideoSource.Url);
        videoIcon.SetIsUpdateCheckEnd(false);
        videoIcon.Stop();
        videoIcon.gameObject.SetActive(false);

        nameText.text = string.Empty;
        levelText.text = string.Empty;
        levelUpArrowImg.gameObject.SetActive(false);

        pieceIcon.gameObject.SetActive(false);
        pieceText.text = string.Empty;

        if(labelIconList != null)
        {
            for(int i = 0; i < labelIconList.Count; i++)
            {
                labelIconList[i].sprite = null;
                labelIconList[i].gameObject.SetActive(false);
            }
        }

        // Captured here, so the clamp floor is the scale the card had at Init time.
        cardScale = transform.localScale;

        // isShowLevel is not set here. It keeps its current value, false on a fresh component,
        // until SetData sets it.
        isShowLabelIcon = true;
        isShowQualityIcon = true;
        isShowPieceIcon = true;
        isShowMask = true;
        isShowLevelUpArrow = true;
    }

    // 点击卡牌按钮
    void CardBtnClick ()
    {
        MyGirl.sound.PlayBtnSound();

        // No handler is required. With clickFun null, a click only plays the sound.
        if (clickFun != null) clickFun(this);
    }

    // 更新界面
    public void UpdateUi ()
    {
        // 获取卡牌数据
        ConfigDefYJ.YJCharacter config = MyGirl.configMgr.yj.GetCharacter(ID);
        // Nothing changes unless both the config and the save entry exist for ID, so an unknown ID
        // leaves the card as it was.
        YJDataCharacterItem data = MyGirl.sceneMgr.yj.data.character.GetCharacter(ID);

        if (config != null && data != null)
        {
            // 图标
            if (!string.IsNullOrEmpty(data.skin))                                                       // 原图
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(data.skin);
                icon.gameObject.SetActive(true);

                videoIcon.gameObject.SetActive(false);
            }
            else if (!string.IsNullOrEmpty(data.videoSkin))                                             // 视频
            {
                // 检查是否正在加载
                List<string> videoList = new List<string>();
                videoList.Add(data.videoSkin);
                // A video that is still loading, or one whose URL comes back empty, falls back to
                // the level-1 icon instead of the video player.
                if (!MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, null, null))
                {
                    string videoUrl = MyGirl.resourcesMgr.load.GetVideo(data.videoSkin);
                    if (!string.IsNullOrEmpty(videoUrl))
                    {
                        // 已下载
                        icon.gameObject.SetActive(false);

                        videoIcon.gameObject.SetActive(true);
                        videoIcon.SetUrlFrame(videoUrl, true, -1L, -1L);
                        videoIcon.Play();
                    }
                    else
                    {
                        // 未下载
                        icon.gameObject.SetActive(true);

                        // Uses the first levelUplist entry whose level is 1. Without such an
                        // entry, icon.texture keeps whatever it held before.
                        for(int i = 0; i < config.levelUplist.Count; i++)
                        {
                            if(config.levelUplist[i].level == 1)
                            {
                                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(config.levelUplist[i].icon);
                                break;
                            }
                        }

                        videoIcon.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // 正在加载
                    icon.gameObject.SetActive(true);

                    for (int i = 0; i < config.levelUplist.Count; i++)
                    {
                        if (config.levelUplist[i].level == 1)
                        {
                            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(config.levelUplist[i].icon);
                            break;
                        }
                    }

                    videoIcon.gameObject.SetActive(false);
                }
            }
            else                                                                                        // 默认
            {
                icon.gameObject.SetActive(true);

                for (int i = 0; i < config.levelUplist.Count; i++)
                {
                    if (config.levelUplist[i].level == 1)
                    {
                        icon.texture = MyGirl.resourcesMgr.load.GetIconResources(config.levelUplist[i].icon);
                        break;
                    }
                }

                videoIcon.gameObject.SetActive(false);
            }

            // 名称
            nameText.text = config.name;

            // 等级
            if (isShowLevel)
            {
                levelText.text = "LV :" + data.level.ToString();
            }
            else
            {
                levelText.text = string.Empty;
            }

            // 品质
            if (config.quality == YJDataCharacterDef.QUALITY_S)                     // 品质S
            {
                frameImg.sprite = frameS;
                frameImg.SetNativeSize();
                qualityIcon.sprite = qualityS;
                qualityIcon.SetNativeSize();

                if (isShowQualityIcon)
                {
                    qualityIcon.gameObject.SetActive(true);
                }
                else
                {
                    qualityIcon.gameObject.SetActive(false);
                }

                pieceIcon.sprite = pieceS;
            }
            else if (config.quality == YJDataCharacterDef.QUALITY_A)                 // 品质A
            {
                frameImg.sprite = frameA;
                frameImg.SetNativeSize();
                qualityIcon.sprite = qualityA;
                qualityIcon.SetNativeSize();

                if (isShowQualityIcon)
                {
                    qualityIcon.gameObject.SetActive(true);
                }
                else
                {
                    qualityIcon.gameObject.SetActive(false);
                }

                pieceIcon.sprite = pieceA;
            }
            else if (config.quality == YJDataCharacterDef.QUALITY_B)             // 品质B
            {
                frameImg.sprite = frameB;
                frameImg.SetNativeSize();
                qualityIcon.sprite = qualityB;
                qualityIcon.SetNativeSize();

                if (isShowQualityIcon)
                {
                    qualityIcon.gameObject.SetActive(true);
                }
                else
                {
                    qualityIcon.gameObject.SetActive(false);
                }

                pieceIcon.sprite = pieceB;
            }
            else if (config.quality == YJDataCharacterDef.QUALITY_C)             // 品质C
            {
                frameImg.sprite = frameC;
                frameImg.SetNativeSize();
                qualityIcon.sprite = qualityC;
                qualityIcon.SetNativeSize();

                if (isShowQualityIcon)
                {
                    qualityIcon.gameObject.SetActive(true);
                }
                else
                {
                    qualityIcon.gameObject.SetActive(false);
                }

                pieceIcon.sprite = pieceC;
            }
            else                                    // 未知
            {
                frameImg.sprite = frameC;
                frameImg.SetNativeSize();
                qualityIcon.gameObject.SetActive(false);
                pieceIcon.sprite = pieceC;
                nameText.text = "品质错误";
            }

            // 标签
            if (data.labelList != null && data.labelList.Count > 0 && labelIconList != null && labelIconList.Count > 0)
            {
                int indexImg = 0;

                for (int i = 0; i < labelIconList.Count; i++)
                {
                    labelIconList[i].sprite = null;
                    labelIconList[i].gameObject.SetActive(false);
                }

                for(int i = 0; i < data.labelList.Count; i++)
                {
                    if(indexImg < labelIconList.Count && data.labelList[i] != 0)
                    {
                        // Only IDs that got a slot are recorded, so CheckSameLabelTypeAndSet works
                        // from exactly the labels shown here.
                        labelIDList.Add(data.labelList[i]);

                        labelIconList[indexImg].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(data.labelList[i]);
                        labelIconList[indexImg].SetNativeSize();

                        // With isShowLabelIcon false, the sprite is still assigned but the image
                        // stays hidden, which lets AniLabelIcon reveal it later.
                        if (isShowLabelIcon)
                        {
                            labelIconList[indexImg].gameObject.SetActive(true);
                        }
                        else
                        {
                            labelIconList[indexImg].gameObject.SetActive(false);
                        }

                        indexImg++;
                    }
                }
            }
            else if(labelIconList != null)
            {
                for (int i = 0; i < labelIconList.Count; i++)
                {
                    labelIconList[i].sprite = null;
                    labelIconList[i].gameObject.SetActive(false);
                }
            }

            // 蒙罩
            if (!MyGirl.sceneMgr.yj.data.character.IsUnlockCharacter(ID))
            {
                if (isShowMask)
                {
                    maskImg.gameObject.SetActive(true);
                }
                else
                {
                    maskImg.gameObject.SetActive(false);
                }

                // 碎片
                int itemCount = MyGirl.sceneMgr.yj.data.bag.GetItemCount(config.broke);
                pieceText.text = itemCount.ToString() + "/" + config.number.ToString();

                if (isShowPieceIcon)
                {
                    pieceIcon.gameObject.SetActive(true);
                }
                else
                {
                    pieceIcon.gameObject.SetActive(false);
                }
            }
            else
            {
                maskImg.gameObject.SetActive(false);
                pieceIcon.gameObject.SetActive(false);
            }

            // 升级提示箭头
            if (isShowLevelUpArrow)
            {
                levelUpArrowImg.gameObject.SetActive(false);
                ConfigDefYJ.YJLevel nextLevel = MyGirl.configMgr.yj.GetLevel(data.level);
                if (nextLevel != null)
                {
                    if (data.level == 1)
                    {
                        // Example: exp 120 with experience 100 gives 1.2, which shows the arrow. A
                        // ratio of exactly 1 does not.
                        float indexExp = (float)data.exp / (float)nextLevel.experience;
                        if(indexExp > 1)
                        {
                            levelUpArrowImg.gameObject.SetActive(true);
                        }
                        else
                        {
                            levelUpArrowImg.gameObject.SetActive(false);
                        }
                    }
                    else if(data.level > 1 && data.level < config.maxlevel)
                    {
                        // The allExperience of the previous level's entry is subtracted from exp
                        // first. For example, level 3 with allExperience 300, exp 450 and
                        // experience 100 gives 1.5, so the arrow is shown.
                        ConfigDefYJ.YJLevel currentLevel = MyGirl.configMgr.yj.GetLevel(data.level - 1);
                        if(currentLevel != null)
                        {
                            float indexExp = (float)(data.exp - currentLevel.allExperience) / (float)nextLevel.experience;
                            if(indexExp > 1)
                            {
                                levelUpArrowImg.gameObject.SetActive(true);
                            }
                            else
                            {
                                levelUpArrowImg.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            levelUpArrowImg.gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                levelUpArrowImg.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 视频图标暂停
    /// </summary>
    public void VideoIconPause ()
    {
        // Only an active video icon is paused or resumed, so cards showing a static texture are
        // left alone.
        if (videoIcon.gameObject.activeSelf)
        {
            videoIcon.Pause();
        }
    }

    /// <summary>
    /// 视频图标播放
    /// </summary>
    public void VideoIconPlay ()
    {
        if (videoIcon.gameObject.activeSelf)
        {
            videoIcon.Play();
        }
    }

    /// <summary>
    /// 视频图标停止和清除
    /// </summary>
    public void VideoIconStopAndClear ()
    {
        // Runs whether or not the video icon is active.
        videoIcon.Stop();
        videoIcon.Clear();
    }

    // 设置数据
    public void SetData (ConfigDefYJ.YJCharacter _config, bool _isShowLabelIcon, bool _isShowQualityIcon, bool _isShowPieceIcon, bool _isShowMask, bool _isShowLevel, bool _isShowLevelUpArrow)
    {
        // Both overloads do the same work. This one reads the ID from the config object, so
        // _config must not be null.
        ID = _config.id;
        isShowLabelIcon = _isShowLabelIcon;
        isShowQualityIcon = _isShowQualityIcon;
        isShowPieceIcon = _isShowPieceIcon;
        isShowMask = _isShowMask;
        isShowLevel = _isShowLevel;
        isShowLevelUpArrow = _isShowLevelUpArrow;

        // Cleared before UpdateUi refills it, so label IDs from the previous character do not
        // carry over.
        labelIDList.Clear();

        UpdateUi();
    }

    public void SetData (int _characterID, bool _isShowLabelIcon, bool _isShowQualityIcon, bool _isShowPieceIcon, bool _isShowMask, bool _isShowLevel, bool _isShowLevelUpArrow)
    {
        ID = _characterID;
        isShowLabelIcon = _isShowLabelIcon;
        isShowQualityIcon = _isShowQualityIcon;
        isShowPieceIcon = _isShowPieceIcon;
        isShowMask = _isShowMask;
        isShowLevel = _isShowLevel;
        isShowLevelUpArrow = _isShowLevelUpArrow;

        labelIDList.Clear();

        UpdateUi();
    }

    /// <summary>
    /// 检查相同类型标签，并设置
    /// </summary>
    public void CheckSameLabelTypeAndSet (List<int> _labelTypeList)
    {
        // Rebuilds the label slots so that, for each requested type in list order, they show the
        // first recorded label of that type. Example: types [2, 1] with recorded labels of types 1
        // and 2 put the type-2 label in slot 0 and the type-1 label in slot 1. When either list is
        // empty, the current slots are left as they are.
        if (_labelTypeList != null && _labelTypeList.Count > 0 && labelIDList != null && labelIDList.Count > 0)
        {
            for(int i = 0; i < labelIconList.Count; i++)
            {
                labelIconList[i].sprite = null;
                labelIconList[i].gameObject.SetActive(false);
            }

            int indexImg = 0;

            for (int i = 0; i < _labelTypeList.Count; i++)
            {
                for (int j = 0; j < labelIDList.Count; j++)
                {
                    // 检查相同类型
                    ConfigDefYJ.YJLabel label = MyGirl.configMgr.yj.GetLabel(labelIDList[j]);
                    if (label.type == _labelTypeList[i])
                    {
                        if(indexImg < labelIconList.Count)
                        {
                            if (labelIconList[indexImg] != null)
                            {
                                labelIconList[indexImg].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(labelIDList[j]);
                                labelIconList[indexImg].SetNativeSize();

                                // When labels are hidden there is no SetActive(false) here,
                                // because every slot was already deactivated above.
                                if (isShowLabelIcon)
                                {
                                    labelIconList[indexImg].gameObject.SetActive(true);
                                }

                                indexImg++;
                            }
                        }
                        // The search stops at the first match for each type, even when no slot was
                        // left, so a type fills at most one slot.
                        break;
                    }
                }
            }
        }
    }

    // 增加大小
    public void AddScale (float _value)
    {
        // There is no upper bound here; only ReduceScale clamps.
        Vector3 scale = transform.localScale;

        scale.x += _value;
        scale.y += _value;
        scale.z += _value;

        transform.localScale = scale;
    }

    // 削减大小
    public void ReduceScale (float _value)
    {
        Vector3 scale = transform.localScale;

        scale.x -= _value;
        scale.y -= _value;
        scale.z -= _value;

        // Once x or y falls below the base scale, the whole vector snaps back to it. For example,
        // base 1 and scale 1.05 reduced by 0.1 gives 0.95, which becomes 1.
        if(scale.x < cardScale.x || scale.y < cardScale.y)
        {
            scale = cardScale;
        }

        transform.localScale = scale;
    }

    /// <summary>
    /// 用动画显示标签图片
    /// </summary>
    /// <returns>返回false，表示标签显示完毕</returns>
    public bool AniLabelIcon ()
    {
        if (labelIconList != null)
        {
            for (int i = 0; i < labelIconList.Count; i++)
            {
                if (labelIconList[i].sprite != null)
                {
                    if (!labelIconList[i].gameObject.activeSelf)
                    {
                        labelIconList[i].gameObject.SetActive(true);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    // 获取ID
    public int GetID ()
    {
        return ID;
    }

    // 获取品质
    public int GetQuality ()
    {
        // 获取卡牌数据
        ConfigDefYJ.YJCharacter config = MyGirl.configMgr.yj.GetCharacter(ID);

        if (config != null)
        {
            return config.quality;
        }
        else
        {
            // Returns 4 when no config exists for ID.
            return 4;
        }
    }

    // 获取宽度
    public float GetWidth ()
    {
        // The size comes from the icon's rect, not the card root, and is not affected by the
        // card's scale.
        return icon.rectTransform.rect.width;
    }

    // 获取高度
    public float GetHeight ()
    {
        return icon.rectTransform.rect.height;
    }

    // 大小是否与正常状态一样
    public bool IsSameScale ()
    {
        // Compares only x and y, exactly, and ignores z. The exact match works after shrinking
        // because ReduceScale snaps back to cardScale itself.
        if (transform.localScale.x == cardScale.x)
        {
            if (transform.localScale.y == cardScale.y)
            {
                return true;
            }
        }
        return false;
    }
}

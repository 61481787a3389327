/*
 * Holds prefab, sprite, texture and audio references assigned in the Unity inspector and offers
 * lookups by name. Each named lookup walks its list and returns the first element whose name
 * equals the argument exactly. It returns null when the list is null, the argument is null or
 * empty, or nothing matches. GetLoadingBgTexture instead picks a random entry from its list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQResources : MonoBehaviour
{
    /// <summary>
    /// Prefab references read by other UI code. For example, the activity panel instantiates
    /// activityBtnItem and equipTip and skips creation when either is null.
    /// </summary>
    public GameObject backBtn;
    public GameObject eventListItem;
    public GameObject eventBtn1;
    public GameObject eventBtn2;
    public GameObject eventBtn4;
    public GameObject stroyDialogueBtn;
    public GameObject weiXinSelectBtn;
    public GameObject weiXinGirlChat;
    public GameObject weiXinMyChat;
    public GameObject phoneSelectBtn;
    public GameObject phoneGirlChat;
    public GameObject phoneMyChat;
    public GameObject recordBtn;
    public GameObject prizeTipItem;
    public YKQUiBagGrid bagGrid;
    public GameObject equipItem;
    public GameObject equipUsePage;
    public GameObject equipWeiXinUsePage;
    public GameObject equipBuyPage;
    public GameObject equipTip;
    public GameObject galleryItem;
    public GameObject signWeek;
    public Sprite signedSprite;
    public GameObject rawImgObj;
    public GameObject imgObj;
    public AudioClip bgMusic;
    public GameObject loadingPage;
    public GameObject loadingWardrobePage;
    public GameObject shopEquipListItem;
    public GameObject activityBtnItem;
    public GameObject liveTip;
    public GameObject wardrobeListItem;
    public GameObject wardrobeChangeEffect;
    public GameObject guidePage;
    public GameObject guideTip;
    public GameObject stroyLineItem;

    /// <summary>
    /// Lists searched by the Get methods below. Names must match the asset name exactly, case
    /// included, and a duplicated name resolves to the earliest entry.
    /// </summary>
    public List<GameObject> guideEffectList;
    public List<Sprite> guideRoleSpriteList;

    public List<Sprite> myInfoIcon;
    public List<Sprite> dayNumberSpriteList;
    public List<Sprite> eventDescIconSpriteList;
    public List<Sprite> girlInfoIconSpriteList;
    public List<Sprite> prizeNumberSpriteList;
    public List<Texture> loadingBgTextureList;
    public List<Sprite> shopMoneyNumberSpriteList;

    public void Init()
    {
    }

    /// <summary>
    /// A "." argument is rewritten to "dian" before searching, so the sprite for a decimal point
    /// must carry that name. Any other string, such as "7", is matched as given.
    /// </summary>
    public Sprite GetShopMoneyNumberSprite(string _name)
    {
        if (_name == ".")
        {
            _name = "dian";
        }

        if (shopMoneyNumberSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < shopMoneyNumberSpriteList.Count; i++)
            {
                // String equality here is ordinal and case-sensitive.
                if (shopMoneyNumberSpriteList[i].name == _name)
                {
                    return shopMoneyNumberSpriteList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so with three textures index is 0,
    /// 1 or 2, chosen afresh on every call. An empty or null list gives null.
    /// </summary>
    public Texture GetLoadingBgTexture()
    {
        if (loadingBgTextureList != null && loadingBgTextureList.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, loadingBgTextureList.Count);
            return loadingBgTextureList[index];
        }
        return null;
    }

    public Sprite GetMyInfoIconSprite(string _name)
    {
        if (myInfoIcon != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < myInfoIcon.Count; i++)
            {
                if (myInfoIcon[i].name == _name)
                {
                    return myInfoIcon[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Has no "." mapping, unlike GetShopMoneyNumberSprite, so a decimal point finds a sprite only
    /// if one is literally named ".".
    /// </summary>
    public Sprite GetPrizeNumberSprite(string _name)
    {
        if (prizeNumberSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < prizeNumberSpriteList.Count; i++)
            {
                if (prizeNumberSpriteList[i].name == _name)
                {
                    return prizeNumberSpriteList[i];
                }
            }
        }

        return null;
    }

    public Sprite GetEventDescIconSprite(string _name)
    {
        if (eventDescIconSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < eventDescIconSpriteList.Count; i++)
            {
                if (eventDescIconSpriteList[i].name == _name)
                {
                    return eventDescIconSpriteList[i];
                }
            }
        }

        return null;
    }

    public Sprite GetGirlInfoIconSprite(string _name)
    {
        if (girlInfoIconSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < girlInfoIconSpriteList.Count; i++)
            {
                if (girlInfoIconSpriteList[i].name == _name)
                {
                    return girlInfoIconSpriteList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same exact-name search, over the day number sprites.
    /// </summary>
    public Sprite GetDayNumberSprite(string _name)
    {
        if (dayNumberSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < dayNumberSpriteList.Count; i++)
            {
                if (dayNumberSpriteList[i].name == _name)
                {
                    return dayNumberSpriteList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the stored object from the list, not a new instance.
    /// </summary>
    public GameObject GetGuideEffect(string _name)
    {
        if (guideEffectList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < guideEffectList.Count; i++)
            {
                if (guideEffectList[i].name == _name)
                {
                    return guideEffectList[i];
                }
            }
        }

        return null;
    }

    public Sprite GetGuideRoleSprite(string _name)
    {
        if (guideRoleSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < guideRoleSpriteList.Count; i++)
            {
                if (guideRoleSpriteList[i].name == _name)
                {
                    return guideRoleSpriteList[i];
                }
            }
        }

        return null;
    }

}

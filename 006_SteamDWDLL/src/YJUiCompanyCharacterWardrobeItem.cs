/*
 * Shows one character skin entry in the wardrobe list and applies that skin when the entry is
 * clicked. Init must run first to wire the button and hide the overlays. SetData then stores the
 * character, level and skin name, fills the label and sprite from config, and calls UpdateUi to
 * set the lock and in-use markers. A click asks the parent wardrobe whether selection is allowed
 * and checks the level lock. It then either changes a still skin at once or loads the video skin's
 * resources and switches to it when loading completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterWardrobeItem : MonoBehaviour
{
    public Image itemImg;
    public Button itemBtn;

    public Image icon;
    public Image videoIcon;
    public Text nameText;
    public Text lockText;
    public Image usingIcon;

    /// <summary>
    /// The fields below are a snapshot taken in SetData. characterLevel is not read again, so the
    /// lock check uses the level passed in at that time.
    /// </summary>
    private int characterID;
    private int characterLevel;
    private string iconName;
    private int unlockLevel;
    private bool isVideoSkin;

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);
        icon.gameObject.SetActive(false);
        videoIcon.gameObject.SetActive(false);
        lockText.gameObject.SetActive(false);
        usingIcon.gameObject.SetActive(false);
        isVideoSkin = false;
    }

    private void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.sceneMgr.yj.ui.company.characterWardrobe.IsCanSelectItem())
        {
            // An unlockLevel of zero or less means the skin has no level lock. Otherwise the
            // stored level must reach it: level 4 against unlock level 5 shows the lock text as a
            // tip instead.
            if (unlockLevel > 0)
            {
                if (characterLevel >= unlockLevel)
                {
                    ChangeSkin();
                }
                else
                {
                    MyGirl.sceneMgr.yj.ui.tip.Open1(lockText.text);
                }
            }
            else
            {
                ChangeSkin();
            }
        }
    }

    private void ChangeSkin()
    {
        // The parent is told of the selection before the skin changes, so its highlight and
        // preview update even while a video skin is still loading.
        MyGirl.sceneMgr.yj.ui.company.characterWardrobe.SelectItem(this);
        if (!isVideoSkin)
        {
            MyGirl.commandMgr.yj.ChangeCharacterSkin(characterID, iconName);
        }
        else
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            list.Add(iconName);
            // The completion callback is set on the shared loader before the load starts. A later
            // caller that sets loadingCompleteFun replaces it.
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingSkinComplete;
            MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(list, null, null);
        }
    }

    private void LoadingSkinComplete()
    {
        MyGirl.commandMgr.yj.ChangeCharacterVideoSkin(characterID, iconName);
    }

    public void UpdateUi()
    {
        ConfigDefYJ.YJCharacterWardrobe data = MyGirl.configMgr.yj.GetCharacterWardrobe(iconName);
        if (data != null)
        {
            // The lock text is switched here only when config data exists and a lock is set.
            // Otherwise it keeps the state that Init or an earlier call left.
            if (unlockLevel > 0)
            {
                if (characterLevel < unlockLevel)
                {
                    lockText.gameObject.SetActive(true);
                }
                else
                {
                    lockText.gameObject.SetActive(false);
                }
            }
        }
        YJDataCharacterItem character = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (character != null && data != null)
        {
            // Still and video skins are kept in separate fields of the character data, so the
            // marker is compared against the field that matches this entry's kind.
            if (!isVideoSkin && character.skin == iconName)
            {
                usingIcon.gameObject.SetActive(true);
            }
            else if (isVideoSkin && character.videoSkin == iconName)
            {
                usingIcon.gameObject.SetActive(true);
            }
            else
            {
                usingIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            usingIcon.gameObject.SetActive(false);
        }
    }

    public void SetData(int _characterID, int _characterLevel, string _icon, int _unlockLevel)
    {
        characterID = _characterID;
        characterLevel = _characterLevel;
        iconName = _icon;
        unlockLevel = _unlockLevel;
        ConfigDefYJ.YJCharacterWardrobe data = MyGirl.configMgr.yj.GetCharacterWardrobe(iconName);
        if (data != null && MyGirl.sceneMgr.yj.ui.company.characterWardrobe.itemIconSpriteList != null)
        {
            nameText.text = data.name;
            if (unlockLevel > 0)
            {
                lockText.text = "卡牌需要" + unlockLevel + "級解鎖";
            }
            // The sprite is found by comparing each preloaded sprite's name with the config icon
            // name. With no match, the icon stays hidden and isVideoSkin is not set here.
            for (int i = 0; i < MyGirl.sceneMgr.yj.ui.company.characterWardrobe.itemIconSpriteList.Count; i++)
            {
                if (MyGirl.sceneMgr.yj.ui.company.characterWardrobe.itemIconSpriteList[i].name == data.icon)
                {
                    icon.gameObject.SetActive(true);
                    icon.sprite = MyGirl.sceneMgr.yj.ui.company.characterWardrobe.itemIconSpriteList[i];
                    icon.SetNativeSize();
                    if (data.type == YJDataCharacterWardrobeDef.TYPE_VIDEO)
                    {
                        videoIcon.gameObject.SetActive(true);
                        isVideoSkin = true;
                    }
                    break;
                }
            }
        }
        this.UpdateUi();
    }

    public float GetWidth()
    {
        return this.itemImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        // Adds a fixed 65 units to the image height, so a 200-high image gives 265.
        return this.itemImg.rectTransform.rect.height + 65;
    }
}

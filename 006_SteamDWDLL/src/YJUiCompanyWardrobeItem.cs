/*
 * Shows one wardrobe entry in the company wardrobe list and passes its clicks to the shared
 * wardrobe page or the command manager. SetData copies a config row into private fields, writes
 * the title, lock text and icon, and then calls UpdateUi. UpdateUi decides which of the buy
 * button, use button, in-use marker and lock text are visible, based on ownership, the role's
 * current background ID, the heroine's level and bag counts. Init must run once to wire the three
 * buttons. Clear resets every field so a reused item shows nothing stale, and the getters let the
 * wardrobe page read the item's video and audio names.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyWardrobeItem : MonoBehaviour
{
    public Image itemImg;
    public Button itemBtn;
    public RawImage icon;  
    public Text nameText;
    public Text lockText;
    public Button buyBtn;
    public Image buyBtnIcon;
    public Text buyBtnText;
    public Image usingIcon;
    public Button useBtn;
    private float startSelectTime;
    private int videoID;
    private string wardrobeVideoName;
    private int price;
    private int money;
    private int equipID;
    private int equipNum;
    private int unlockLevel;
    private string audio0;
    private string audio1;
    private string audio2;
    private string audio3;

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        useBtn.onClick.AddListener(UseBtnClick);
        Clear();
    }

    private void ItemClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.company.wardrobe.SelectItem(this);
    }

    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Only sends the unlock request by ID; this item does not redraw itself here, so its
        // buttons change on the next UpdateUi call.
        MyGirl.commandMgr.yj.UnlockWardrobe(videoID);
    }

    private void UseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.company.wardrobe.UseItem(this);
    }

    /// <summary>
    /// Hides every conditional control and zeroes the data, but leaves the icon texture and the buy
    /// button sprite as they were.
    /// </summary>
    public void Clear()
    {
        nameText.text = string.Empty;
        lockText.text = string.Empty;
        lockText.gameObject.SetActive(false);
        buyBtnText.text = string.Empty;
        buyBtn.gameObject.SetActive(false);
        usingIcon.gameObject.SetActive(false);
        useBtn.gameObject.SetActive(false);
        videoID = 0;
        wardrobeVideoName = string.Empty;
        price = 0;
        money = 0;
        equipID = 0;
        equipNum = 0;
        unlockLevel = 0;
        audio0 = string.Empty;
        audio1 = string.Empty;
        audio2 = string.Empty;
        audio3 = string.Empty;
    }

    public void UpdateUi()
    {
        bool isHave = MyGirl.sceneMgr.yj.data.wardrobe.IsHave(videoID);
        bool isUse = false;
        YJDataCharacterItem heroine = MyGirl.sceneMgr.yj.data.character.GetHeroineCharacter();
        // Ownership and use are checked independently. For example, an owned item matching the
        // background ID shows only the in-use marker, and an owned item that does not match shows
        // only the use button.
        if (videoID == MyGirl.sceneMgr.yj.data.role.indexBgID)
        {
            isUse = true;
        }
        if (isHave)
        {
            if (!isUse)
            {
                buyBtn.gameObject.SetActive(false);
                useBtn.gameObject.SetActive(true);
                usingIcon.gameObject.SetActive(false);
            }
            else
            {
                buyBtn.gameObject.SetActive(false);
                useBtn.gameObject.SetActive(false);
                usingIcon.gameObject.SetActive(true);
            }
        }
        else
        {
            useBtn.gameObject.SetActive(false);
            usingIcon.gameObject.SetActive(false);
            // Level-locked items are never bought here. With unlockLevel 5 and a heroine at level
            // 3 the lock text shows; at level 5 or above, both the lock text and the buy button
            // stay hidden. A missing heroine counts as below the level.
            if (unlockLevel > 0)
            {
                buyBtn.gameObject.SetActive(false);
                if (heroine != null && heroine.level >= unlockLevel)
                {
                    lockText.gameObject.SetActive(false);
                }
                else
                {
                    lockText.gameObject.SetActive(true);
                }
            }
            else
            {
                buyBtn.gameObject.SetActive(true);
                lockText.gameObject.SetActive(false);
                // Cost is tried in order: item, crystal price, then money. An item cost applies
                // only when the bag holds enough: equipNum 2 with 3 in the bag shows the item icon
                // and 2. With 1 in the bag it falls through to price, then money, and hides the
                // button if both are zero.
                int bagCount = MyGirl.sceneMgr.yj.data.bag.GetItemCount(equipID);
                if (equipID != 0 && equipNum > 0 && bagCount >= equipNum)
                {
                    buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("小花花");
                    buyBtnText.text = equipNum.ToString();
                }
                else if (price > 0)
                {
                    buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("水晶");
                    buyBtnText.text = price.ToString();
                }
                else if (money > 0)
                {
                    buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("金币");
                    buyBtnText.text = money.ToString();
                }
                else
                {
                    buyBtn.gameObject.SetActive(false);
                }
            } 
        }
    }

    /// <summary>
    /// Null data leaves the item fully cleared. Config audio1 to audio4 are stored in audio0 to
    /// audio3.
    /// </summary>
    public void SetData(ConfigDefYJ.YJWardrobe _data)
    {
        Clear();
        if (_data != null)
        {
            videoID = _data.id;
            wardrobeVideoName = _data.playvideo;
            price = _data.price;
            money = _data.money;
            equipID = _data.itemid;
            equipNum = _data.itemnum;
            unlockLevel = _data.unlocklevel;
            audio0 = _data.audio1;
            audio1 = _data.audio2;
            audio2 = _data.audio3;
            audio3 = _data.audio4;
            nameText.text = _data.title;
            if (_data.unlocklevel > 0)
            {
                // Lock text is written only for level-locked rows; UpdateUi decides whether it is
                // visible.
                lockText.text = "女主等级达到" + _data.unlocklevel.ToString() + "级解锁";
            }
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
            icon.SetNativeSize();
            UpdateUi();
        }
    }

    public float GetWidth()
    {      
        return itemImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {     
        // The reported height is the background image height plus a fixed 65, while the width is
        // the image width alone.
        return itemImg.rectTransform.rect.height + 65f;
    }

    public string GetWardrobeVideoName()
    {
        return wardrobeVideoName;
    }

    public int GetVideoID()
    {
        return videoID;
    }

    public string GetAudio0()
    {
        return audio0;
    }

    public string GetAudio1()
    {
        return audio1;
    }

    public string GetAudio2()
    {
        return audio2;
    }

    public string GetAudio3()
    {
        return audio3;
    }
}

/*
 * Wardrobe page for one character. Open clears the page, stores the character ID and level, and
 * builds one item per outfit icon or video icon from the character's levelUplist, laid out in a
 * three-column grid inside the scroll content; it then shows the character card. Selecting an item
 * highlights it and starts a lockout: IsCanSelectItem stays false until Run, which the owner must
 * call with the current time, sees that wardrobeSelectInterval has passed and resets
 * startSelectTime to 0. Init records the content's starting position and size so Clear can restore
 * them after destroying the items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterWardrobe : MonoBehaviour
{
    public Sprite selectSprite;
    public Sprite normalSprite;

    /// <summary>
    /// One grid entry: the levelUplist level it came from and its icon or video icon name.
    /// </summary>
    private struct WardrobeStruct
    {
        public int level;
        public string icon;
    }

    public YJUiCompanyCharacterWardrobeItem wardrobeItemPrefab;
    public YJUiCard card;
    public Button closeBtn;
    public ScrollRect itemScroll;
    public List<Sprite> itemIconSpriteList;
    private List<YJUiCompanyCharacterWardrobeItem> itemList = new List<YJUiCompanyCharacterWardrobeItem>();
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;

    private float startSelectTime;
    private int characterID;
    private int characterLevel;

    public void Init()
    {
        card.Init();

        closeBtn.onClick.AddListener(CloseBtnClick);
        // Clear restores these starting values, and CreateItem uses them as the grid width and the
        // minimum height.
        scrollPos = itemScroll.content.localPosition;
        scrollWidth = itemScroll.content.rect.width;
        scrollHeight = itemScroll.content.rect.height;
        Close();
    }

    private void CloseBtnClick()
    {
        Close();
    }

    public void Run(float _time)
    {
        // startSelectTime 0 means no lockout is running.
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
        card.gameObject.SetActive(false);
        itemScroll.content.localPosition = scrollPos;
        itemScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);
        for (int i = 0; i < itemList.Count; i++)
        {
            // DestroyImmediate removes the items at once rather than at the end of the frame, so
            // an Open that rebuilds right after finds no old items under the content.
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();
        characterID = 0;
        characterLevel = 0;

        startSelectTime = 0;
    }

    public void UpdateUi()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }

        UpdateCard();
    }

    private void UpdateCard()
    {
        ConfigDefYJ.YJCharacter characterData = MyGirl.configMgr.yj.GetCharacter(characterID);
        if (characterData != null)
        {
            card.gameObject.SetActive(true);
            card.SetData(characterData, false, true, false, false, false, false);
        }
        else
        {
            card.gameObject.SetActive(false);
        }
    }

    public void Open(int _characterID, int _level)
    {
        Clear();

        characterID = _characterID;
        characterLevel = _level;
        gameObject.SetActive(true);
        CreateItem();
        UpdateCard();
    }

    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }

    public void SelectItem(YJUiCompanyCharacterWardrobeItem _item)
    {
        // While the lockout runs, clicks are ignored. Otherwise the clicked item gets selectSprite
        // and every other item gets normalSprite.
        if (_item != null && IsCanSelectItem())
        {
            startSelectTime = Time.time;
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i] == _item)
                {
                    itemList[i].itemImg.sprite = selectSprite;
                }
                else
                {
                    itemList[i].itemImg.sprite = normalSprite;
                }
            }
        }
    }

    public bool IsCanSelectItem()
    {
        if (startSelectTime == 0)
        {
            return true;
        }
        return false;
    }

    private void CreateItem()
    {
        ConfigDefYJ.YJCharacter characterData = MyGirl.configMgr.yj.GetCharacter(characterID);
        if (characterData != null)
        {
            if (wardrobeItemPrefab != null)
            {
                List<WardrobeStruct> dataList = new List<WardrobeStruct>();

                for (int i = 0; i < characterData.levelUplist.Count; i++)
                {
                    // Names that are empty or "0" are skipped, so one level can add zero, one or
                    // two entries.
                    if (!string.IsNullOrEmpty(characterData.levelUplist[i].icon) && characterData.levelUplist[i].icon != "0")
                    {
                        WardrobeStruct ws = new WardrobeStruct();
                        ws.level = characterData.levelUplist[i].level;
                        ws.icon = characterData.levelUplist[i].icon;
                        dataList.Add(ws);
                    }
                    if (!string.IsNullOrEmpty(characterData.levelUplist[i].videoIcon) && characterData.levelUplist[i].videoIcon != "0")
                    {
                        WardrobeStruct ws = new WardrobeStruct();
                        ws.level = characterData.levelUplist[i].level;
                        ws.icon = characterData.levelUplist[i].videoIcon;
                        dataList.Add(ws);
                    }
                }

                float itemWidth = wardrobeItemPrefab.GetWidth();
                float itemHeight = wardrobeItemPrefab.GetHeight();
                float itemWidthInterval = 10;
                float itemHeightInterval = 10;

                // Three items per row, 10 units apart. Example: scrollWidth 600 and itemWidth 100
                // put a row at x 140, 250 and 360. The next row starts one item height plus 10
                // lower.
                float x = scrollWidth / 2 - itemWidth - itemWidth / 2 - itemWidthInterval;
                float y = 0;
                float posY = 0;

                int count = 0;
                for (int i = 0; i < dataList.Count; i++)
                {
                    GameObject obj = Instantiate(wardrobeItemPrefab.gameObject, itemScroll.content.transform);
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = new Vector3(x, y, 0);
                    YJUiCompanyCharacterWardrobeItem item = obj.GetComponent<YJUiCompanyCharacterWardrobeItem>();
                    item.Init();
                    item.SetData(characterID, characterLevel, dataList[i].icon, dataList[i].level);
                    itemList.Add(item);

                    // posY grows by one row height at the start of each row. Seven items make
                    // three rows, giving posY = 3 × (itemHeight + 10).
                    if (count == 0)
                    {
                        posY += itemHeight + itemHeightInterval;
                    }

                    count++;
                    if (count >= 3)
                    {
                        x = scrollWidth / 2 - itemWidth - itemWidth / 2 - itemWidthInterval;
                        y -= itemHeight + itemHeightInterval;
                        count = 0;
                    }
                    else
                    {
                        x += itemWidth + itemWidthInterval;
                    }
                }

                // The content only grows to fit the rows; within this method it never shrinks
                // below the height restored by Clear.
                if (posY > itemScroll.content.rect.height)
                {
                    itemScroll.content.sizeDelta = new Vector2(scrollWidth, (posY));
                }
            }
        }
    }
}

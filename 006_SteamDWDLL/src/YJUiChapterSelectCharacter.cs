/*
 * Scrollable grid of unlocked characters other than the heroine, four per row, from which the
 * chapter panel's picks are toggled. Init records the scroll content's starting position and size.
 * Clear restores them and destroys the spawned items, so each Open rebuilds the grid from config
 * and the current unlock state. Item clicks go to selectPage.SelectCharacter, which holds the pick
 * list and calls UpdateUi here so each item redraws its mark.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterSelectCharacter : MonoBehaviour
{
    public YJUiChapterSelectItem selectItemPrefab;
    public Button closeBtn;
    public ScrollRect characterScroll;

    /// <summary>
    /// Captured in Init and restored by Clear, so a reopened grid starts at its original scroll
    /// position and designed size.
    /// </summary>
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;
    private List<YJUiChapterSelectItem> selectItemList = new List<YJUiChapterSelectItem>();

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        scrollPos = characterScroll.content.localPosition;
        scrollWidth = characterScroll.content.rect.width;
        scrollHeight = characterScroll.content.rect.height;
        Close();
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Outside the guide, closing always returns to selectPage. During the guide, closing is
        // refused until the pick count reaches the maximum, and then CheckGuide advances the
        // guide.
        if (!MyGirl.sceneMgr.yj.ui.guide.IsGuideNow())
        {
            MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.SetActive(true);
            Close();
        }
        else
        {
            if(MyGirl.sceneMgr.yj.ui.chapter.selectPage.GetSelectCharacterIDList().Count < MyGirl.sceneMgr.yj.ui.chapter.selectPage.GetSelectCharacterMax())
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("出演人数不足，请选满3人",true,true);
            }
            else
            {
                MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.SetActive(true);
                Close();
                MyGirl.sceneMgr.yj.ui.guide.CheckGuide();
            }
        }
    }

    void SelectItemClick(YJUiChapterSelectItem _item)
    {
        if(_item != null)
        {
            MyGirl.sceneMgr.yj.ui.chapter.selectPage.SelectCharacter(_item.GetCharacterID(),true);
        }
    }

    public void Clear()
    {
        characterScroll.content.localPosition = scrollPos;
        characterScroll.content.sizeDelta = new Vector2(scrollWidth,scrollHeight);
        for(int i = 0; i < selectItemList.Count; ++i)
        {
            // DestroyImmediate removes the items at once, so a CreateList in the same Open call
            // builds into empty content.
            DestroyImmediate(selectItemList[i].gameObject);
        }
        selectItemList.Clear();
    }

    public void UpdateUi()
    {
        for (int i = 0; i < selectItemList.Count; ++i)
        {
            selectItemList[i].UpdateUi();
        }
    }

    public void Open()
    {
        // Clear runs before CreateList, so items never pile up across opens.
        Clear();
        this.gameObject.SetActive(true);
        CreateList();
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void CreateList()
    {
        List<ConfigDefYJ.YJCharacter> list = MyGirl.configMgr.yj.GetCharacterList();
        if (list != null && list.Count > 0 && selectItemPrefab != null)
        {
            float itemWidth = selectItemPrefab.GetWidth();
            float itemHeight = selectItemPrefab.GetHeight();
            float itemWidthGap = 50.0f;
            float itemHeightGap = 20.0f;
            float beginPosX = 0.0f;
            int col = 4;
            // With col fixed at 4, the even branch runs. A row spans col*itemWidth + (col-1)*gap,
            // and beginPosX is the content midpoint minus half of that span. For example,
            // itemWidth 200 and gap 50 give scrollWidth/2 - 475.
            if (col % 2 != 0)
            {
                beginPosX = scrollWidth / 2.0f - (itemWidth / 2.0f + (itemWidth + itemWidthGap) * (col / 2));
            }
            else
            {
                beginPosX = scrollWidth / 2.0f - (itemWidth * col / 2.0f + itemWidthGap * (col / 2 - 0.5f));
            }

            // The first row starts one gap below y = 0 of the content.
            float currItemPosY = itemHeightGap * 1 * -1;
            float currItemPosX = beginPosX;

            float totalHeight = 0.0f;

            float leftCol = 0.0f;
            for (int i = 0; i < list.Count; ++i)
            {
                // The heroine, and any character without unlocked data, gets no item and so takes
                // no grid cell.
                if(list[i].id == MyGirl.configMgr.yj.GetBase().heroineID)
                {
                    continue;
                }
                YJDataCharacterItem data = MyGirl.sceneMgr.yj.data.character.GetCharacter(list[i].id);
                if(data == null || data.isUnlock != 1)
                {
                    continue;
                }

                GameObject itemObj = GameObject.Instantiate(selectItemPrefab.gameObject, characterScroll.content.transform);
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                itemObj.transform.localPosition = new Vector3(currItemPosX, currItemPosY, 0);
                YJUiChapterSelectItem item = itemObj.GetComponent<YJUiChapterSelectItem>();
                item.Init();
                item.Open();
                item.selectBtnClickFun = SelectItemClick;
                // Open runs before SetData because Open clears the item's ID and stats.
                item.SetData(list[i].id, true);

                selectItemList.Add(item);

                // Height grows once for each row that is started. For example, 9 items in 4
                // columns start rows at items 0, 4 and 8, giving 3*(itemHeight+itemHeightGap).
                if(leftCol == 0)
                {
                    totalHeight += itemHeight + itemHeightGap;
                }
                leftCol += 1;
                if(leftCol >= col)
                {
                    currItemPosX = beginPosX;
                    currItemPosY -= (itemHeight + itemHeightGap);
                    leftCol = 0;
                }
                else
                {
                    currItemPosX += itemWidth + itemWidthGap;
                }
            }
            // The content only grows; a short list keeps the original height that Clear restored.
            if(totalHeight > characterScroll.content.rect.height)
            {
                characterScroll.content.sizeDelta = new Vector2(scrollWidth, totalHeight);
            }
        }
    }
}

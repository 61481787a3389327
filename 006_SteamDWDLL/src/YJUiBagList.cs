/*
 * Lays out the bag's items as a four-column grid of cards inside a scroll view. Init must run
 * first, because it fits the view to the canvas width and records the content's position and size.
 * UpdateUi then destroys the previous cards, restores that recorded baseline, creates one card per
 * bag entry and grows the content height to fit the rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiBagList : MonoBehaviour
{
    public YJUiBagItem bagItemPrefab;           // 物品UI预制体
    public ScrollRect equipScroll;              // 滚动列表

    Vector3 scrollPos;                          // 列表原来的位置
    float scrollWidth;                          // 列表原来的宽度
    float scrollHeight;                         // 列表原来的高度

    const int COL = 4;                          // 物品UI的列数

    List<YJUiBagItem> itemList = new List<YJUiBagItem>();   // 保存已经创建的物品UI

    // 初始化
    public void Init ()
    {
        // The scroll view takes the canvas width, then the content takes the view's width, and
        // only after that is the baseline recorded.
        equipScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width, equipScroll.content.rect.height);

        equipScroll.content.sizeDelta = new Vector2(equipScroll.GetComponent<RectTransform>().rect.width, equipScroll.content.rect.height);

        scrollPos = equipScroll.content.localPosition;
        scrollWidth = equipScroll.content.rect.width;
        scrollHeight = equipScroll.content.rect.height;
    }

    // 运行
    public void Run (float _time)
    {

    }

    // 清空
    public void Clear ()
    {
        for(int i = 0; i < itemList.Count; i++)
        {
            // DestroyImmediate removes the old cards at once, before UpdateUi adds new ones under
            // the same content.
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();
    }

    // 更新界面
    public void UpdateUi ()
    {
        Clear();

        if(bagItemPrefab != null)
        {
            equipScroll.content.localPosition = scrollPos;
            equipScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

            float width = bagItemPrefab.GetWidth();
            float height = bagItemPrefab.GetHeight();
            int indexRow = 0;
            float space = 50;
            float x = scrollWidth / 2;
            float y = 0 - space;
            float distance = 0;

            // 计算起始位置X坐标
            x -= ((width + space) * 2) - (space / 2);
            float tempX = x;

            // 获取物品列表
            List<YJDataBagItem> itemList2 = MyGirl.sceneMgr.yj.data.bag.GetItemList();

            // 列表不为空，则计算各物品的位置
            if (itemList2 != null && itemList2.Count > 0)
            {
                for (int i = 0; i < itemList2.Count; i++)
                {
                    GameObject obj = (GameObject)Instantiate(bagItemPrefab.gameObject, equipScroll.content.transform);
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = new Vector3(tempX, y, 0);

                    YJUiBagItem item = obj.GetComponent<YJUiBagItem>();
                    item.Init();
                    item.SetData(itemList2[i]);

                    this.itemList.Add(item);

                    indexRow++;

                    // The fourth card of a row resets x to the first column and moves y down by
                    // one row height plus spacing.
                    if (indexRow < COL)
                    {
                        tempX += width + space;
                    }
                    else
                    {
                        indexRow = 0;
                        tempX = x;
                        y -= height + space;
                        distance += height + space;
                    }

                    // The last card adds a bottom margin. A full row adds only space, while a
                    // partial row adds its own height plus two spaces. With height 200, four cards
                    // give 250 + 50 = 300 and six cards give 250 + 300 = 550.
                    if(i == itemList2.Count - 1)
                    {
                        if(indexRow == 0)
                        {
                            distance += space;
                        }
                        else
                        {
                            distance += height + (space * 2);
                        }
                    }
                }

                // Content grows past its baseline height but never shrinks below it.
                if(distance > equipScroll.content.rect.height)
                {
                    equipScroll.content.sizeDelta = new Vector2(scrollWidth, distance);
                }
            }
        }
    }
}

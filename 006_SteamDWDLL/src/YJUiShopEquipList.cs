/*
 * Builds a horizontally scrolling strip of equipment offers from the shop config list selected
 * with 2, and refreshes it when opened. Init stretches the scroll view to the canvas width and
 * records the content's starting position and size. It then instantiates one YJUiShopEquipListItem
 * per row and hides the panel. Open and Close both reset the scroll position through Clear; Open
 * also redraws every item so that prices are current.
 */
using static ConfigDefYJ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiShopEquipList : MonoBehaviour
{
    public YJUiShopEquipListItem equipListItemPrefab;   //道具列表预制
    public ScrollRect equipScroll; //道具列表

    /// <summary>
    /// Captured once in Init and restored by Clear, so each Open starts scrolled to the beginning.
    /// </summary>
    private Vector3 scrollPos;  //列表位置
    private float scrollWidth, scrollHeight;    //列表大小
    private List<YJUiShopEquipListItem> itemList = new List<YJUiShopEquipListItem>();   //列表组件集

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //宽度适配
        equipScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width, equipScroll.content.rect.height);

        //参数初始化
        scrollPos = equipScroll.content.localPosition;
        // Recorded before CreateList resizes the content, so these keep the original sizes.
        scrollWidth = equipScroll.content.rect.width;
        scrollHeight = equipScroll.content.rect.height;

        //列表生成
        CreateList();

        //ui显示
        Close();
    }
    /// <summary>
    /// 运行
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {

    }
    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Clear()
    {
        equipScroll.content.localPosition = scrollPos;
    }
    /// <summary>
    /// ui显示
    /// </summary>
    public void UpdateUi()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        //数据初始化
        Clear();

        //ui显示
        UpdateUi();

        gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        //数据初始化
        Clear();

        gameObject.SetActive(false);
    }

    /// <summary>
    /// 生成列表
    /// </summary>
    private void CreateList()
    {
        // With a missing or empty list, or no prefab, the content stays empty and keeps its size.
        List<YJShop> configList = MyGirl.configMgr.yj.GetShopList(2);
        if (equipListItemPrefab != null && configList != null && configList.Count > 0)
        {
            float listItemWidth = equipListItemPrefab.GetWidth();
            float listItemHeight = equipListItemPrefab.GetHeight();
            float listItemSpace = 10;

            float startX = listItemSpace;
            float startY = 0;

            for (int i = 0; i < configList.Count; i++)
            {
                GameObject itemObj = Instantiate(equipListItemPrefab.gameObject, equipScroll.content.transform);
                itemObj.transform.localScale = Vector3.one;
                // y is -scrollHeight/2 + itemHeight/2, which with centered pivots aligns each
                // item's bottom with the content's bottom. x advances by item width plus a spacing
                // of 10; for example, width 200 gives x values 10, 220 and 430.
                itemObj.transform.localPosition = new Vector3(startX, -scrollHeight / 2 + listItemHeight / 2, 0);

                YJUiShopEquipListItem item = itemObj.GetComponent<YJUiShopEquipListItem>();
                item.Init();
                item.SetData(configList[i]);

                itemList.Add(item);

                startX += listItemWidth + listItemSpace;
                // Despite its name, startY sums the item widths plus spacing and ends as the
                // strip's total length (630 for three items 200 wide).
                startY += (listItemWidth + listItemSpace);
            }

            //检查是否超出最小宽度
            if (startY > equipScroll.content.rect.width)
            {
                equipScroll.content.sizeDelta = new Vector2 (startY, scrollHeight);
            }

            //添加下滑按钮长度
            float btnWidth = MyGirl.sceneMgr.yj.ui.shop.btnBar.GetWidth();
            // When the content is wider than the viewport minus the button bar, the bar width plus
            // spacing is added to the end of the content.
            if (equipScroll.content.rect.width > (scrollWidth - btnWidth))
            {
                equipScroll.content.sizeDelta = new Vector2(equipScroll.content.rect.width + (btnWidth + listItemSpace), scrollHeight);
            }
        }
    }
}

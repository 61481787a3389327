/*
 * Builds the horizontal equipment list for one shop type. Init sizes the scroll view to the canvas
 * width and remembers where the content starts. SetShopType clears the old items, spawns one
 * YKQUiShopEquipListItem per config row, places them side by side and widens the content so the
 * list can scroll. Init must run before SetShopType, because the layout uses the stored width and
 * height.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class YKQUiShopEquipListPage : MonoBehaviour
{
    public ScrollRect equipList;

    private List<YKQUiShopEquipListItem> equipItemList = new List<YKQUiShopEquipListItem>();

    private float scrollWidth;
    private float scrollHeight;
    private Vector3 scrollPos;

    public void Init()
    {
        // The viewport takes the canvas root's width and the content's current height, and these
        // values bound the later layout.
        scrollWidth = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width;
        scrollHeight = equipList.content.rect.height;
        equipList.GetComponent<RectTransform>().sizeDelta = new Vector2(scrollWidth, scrollHeight);
        // Saved so that Clear can scroll back to the start.
        scrollPos = equipList.content.localPosition;
    }

    public void Clear()
    {
        for (var i = 0; i < equipItemList.Count; i++)
        {
            GameObject.DestroyImmediate(equipItemList[i].gameObject);
        }
        equipItemList.Clear();
        equipList.content.localPosition = scrollPos;
        // The width resets to 0; SetShopType widens it again only when the items overflow.
        equipList.content.sizeDelta = new Vector2(0, scrollHeight);
    }

    public void UpdateUi()
    {
        for (int i = 0; i < equipItemList.Count; i++)
        {
            equipItemList[i].UpdateUi();
        }
    }

    public void SetShopType(int _shopType)
    {
        if (equipList != null)
        {
            Clear();
            float scrollTotalWidth = 0;
            List<ConfigDefYKQ.YKQShop> data = MyGirl.configMgr.ykq.GetShopList(_shopType);
            if (data != null)
            {
                if (MyGirl.sceneMgr.ykq.resources.shopEquipListItem != null)
                {
                    Vector3 pos = Vector3.zero;
                    // Items are anchored half the scroll height below the content origin and then
                    // raised by half their background height.
                    pos.y -= scrollHeight / 2;
                    for (int i = 0; i < data.Count; i++)
                    {
                        GameObject obj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.shopEquipListItem, equipList.content.transform);
                        obj.transform.localScale = Vector3.one;
                        YKQUiShopEquipListItem item = obj.GetComponent<YKQUiShopEquipListItem>();
                        item.Init();
                        obj.transform.localPosition = new Vector3(pos.x, pos.y + item.bgImg.rectTransform.rect.height / 2, pos.z);
                        // Each following item starts one background width plus a 10-unit gap
                        // further right.
                        pos.x += item.bgImg.rectTransform.rect.width + 10f;
                        item.SetData(data[i]);
                        equipItemList.Add(item);
                        scrollTotalWidth += (item.bgImg.rectTransform.rect.width + 10);
                        // The content width grows only once the summed widths exceed the viewport.
                        // In a 1000-wide viewport with 300-wide items, it grows after the fourth
                        // item, to 1240.
                        if (scrollTotalWidth > scrollWidth)
                        {
                            equipList.content.sizeDelta = new Vector2(scrollTotalWidth, scrollHeight);
                        }
                    }
                    // If the content is wider than the viewport minus the button bar, it gains
                    // extra width equal to the bar's width.
                    if (equipList.content.rect.width > (scrollWidth - MyGirl.sceneMgr.ykq.ui.shop.btnBar.GetBarWidth()))
                    {
                        equipList.content.sizeDelta = new Vector2(equipList.content.rect.width + MyGirl.sceneMgr.ykq.ui.shop.btnBar.GetBarWidth(), scrollHeight);
                    }
                }
            }       
        }
    }
}

/*
 * Builds and lays out the horizontally scrolling row of gallery video cards for one category. Init
 * records the content's starting position and size. Create destroys the old cards, instantiates
 * one prefab per configured video, overlaps neighbors by a fixed 100 units, widens the content to
 * fit and saves the resulting width. SelectItem pushes later cards right to make room for the
 * enlarged selected card and grows the content; UnselectItem returns the content to the saved
 * width while each card restores its own position.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


//==========================================================================================
//
//  动画鉴赏视频列表
//
//==========================================================================================
public class YJUiGalleryVideoList : MonoBehaviour
{
    public GameObject listItemPrefab;
    public ScrollRect videoScroll;

    /// <summary>
    /// Content position and size captured in Init; Create resets to them before each layout.
    /// </summary>
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;

    /// <summary>
    /// Content width after the last Create; UnselectItem restores it to undo the growth that
    /// SelectItem adds.
    /// </summary>
    private float currentScrollWidth;

    private List<YJUiGalleryVideoListItem> itemList = new List<YJUiGalleryVideoListItem>();

    //--------------------------------------------------------------
    public void Init()
    {
		// Makes the scroll view as wide as the canvas root while keeping the content's height.
		videoScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width, videoScroll.content.rect.height);

		scrollPos = videoScroll.content.localPosition;
        scrollWidth = videoScroll.content.rect.width;
        scrollHeight = videoScroll.content.rect.height;
    }

    //--------------------------------------------------------------
    public void Clear()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            // DestroyImmediate removes the cards at once rather than at frame end, so a Create in
            // the same frame starts from content with no old children.
            GameObject.DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();
    }

    //--------------------------------------------------------------
    public void UpdateUi()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
        
    }

    //--------------------------------------------------------------
    public void Create(int _videoType)
    {
        Clear();

        List<ConfigDefYJ.YJVideo> videoList = MyGirl.configMgr.yj.GetVideoList(_videoType);
        if (videoList != null && listItemPrefab != null)
        {
            //初始化Scroll
            videoScroll.content.transform.localPosition = scrollPos;
            videoScroll.content.sizeDelta = new Vector2(0, scrollHeight);
            currentScrollWidth = 0;

            //**调整Scroll的长度**
            //开始调整位置
            float itemPosX = 0;
            //总Item长度
            float itemWidthSum = 0;
            //Scroll长度
            float scrollLen = 100f;
            for (int i = 0; i < videoList.Count; i++)
            {
                GameObject item = GameObject.Instantiate(listItemPrefab, videoScroll.content.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = new Vector3(itemPosX, 0, 0);

                //初始化
                YJUiGalleryVideoListItem script = item.GetComponent<YJUiGalleryVideoListItem>();
                // Init runs after the position is set because it stores that position for the
                // card's Unselect to restore.
                script.Init();
                script.SetData(videoList[i]);
                itemList.Add(script);

                // Each step advances by the card width minus scrollLen, so neighbors overlap by
                // 100: three 400-wide cards sit at x 0, 300 and 600, and itemWidthSum becomes 900.
                itemPosX += script.GetItemWidth() - scrollLen;
                itemWidthSum += script.GetItemWidth() - scrollLen;
            }

            //调整Scroll的长度
            if ( videoScroll.content.rect.width < itemWidthSum )
            {
                // The content is only ever widened here; content already wider than the cards
                // keeps its size.
                videoScroll.content.sizeDelta = new Vector2(itemWidthSum, scrollHeight);
            }

            //调整Scroll的长度
            float barWidth = MyGirl.sceneMgr.yj.ui.gallery.btnBar.GetBarWidth();
            // If the content is wider than the scroll width minus the tab bar, it gains the bar
            // width plus another 100. For example, scrollWidth 1920 and a 300 bar give a limit of
            // 1620, so content 1800 wide becomes 2200.
            if (videoScroll.content.rect.width > scrollWidth - barWidth)
            {
                videoScroll.content.sizeDelta = new Vector2(videoScroll.content.rect.width + barWidth + scrollLen, scrollHeight);
            }

            currentScrollWidth = videoScroll.content.rect.width;
        }
    }

    //--------------------------------------------------------------
    public void SelectItem(YJUiGalleryVideoListItem _item)
    {
        if (_item != null && _item != null)
        {
            float changeWidth = 0;

            //**调整Scroll的长度**
            //开始调整位置
            for (int i = 0; i < itemList.Count; i++)
            {
                //获取变化差距
                if (itemList[i] == _item)
                {
                    // With the 1.15 select scale, a 400-wide card gives changeWidth 60: the card
                    // itself moves right by 12, every later card by 42, and the content grows by
                    // 42.
                    changeWidth = itemList[i].GetItemWidth() * itemList[i].GetSelectScale().x - itemList[i].GetItemWidth();
                    itemList[i].Select();

                    //调整位置
                    Vector3 p = itemList[i].transform.localPosition;
                    p.x = p.x + changeWidth * 0.2f;
                    itemList[i].transform.localPosition = p;
                }

                // changeWidth stays 0 until the selected card is reached, so only cards after it
                // in the list are shifted.
                if (changeWidth != 0 && itemList[i] != _item)
                {
                    //调整位置
                    Vector3 p = itemList[i].transform.localPosition;
                    p.x = p.x + changeWidth * 0.7f;
                    itemList[i].transform.localPosition = p;
                }
            }

            //调整Scroll的长度
            float width = videoScroll.content.rect.width + changeWidth * 0.7f;
            videoScroll.content.sizeDelta = new Vector2(width, scrollHeight);
        }
    }

    //--------------------------------------------------------------
    public void UnselectItem()
    {
        // Only the content width is reset in this method; card positions come back through each
        // card's own Unselect.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].Unselect();
        }

        //调整Scroll的长度
        videoScroll.content.sizeDelta = new Vector2(currentScrollWidth, scrollHeight);
    }
}

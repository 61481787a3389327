/*
 * Lists girls for either the WeiXin tab or the phone tab. listType records which tab is shown and
 * decides both which page a selection opens and what counts as a running conversation.
 * SelectWeiXin and SelectPhone rebuild the list from saved data and then select one girl.
 * AddWeiXinGirl and AddPhoneGirl append a girl live only while their tab is shown. Items stack
 * downward, centred in the scroll content, which grows to fit them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//消息界面 女孩列表（微信和电话共用）
public class YJUiMessageGirlList : MonoBehaviour
{
    public YJUiMessageGirlListItem itemPrefab;
    public ScrollRect itemScroll;

    /// <summary>
    /// NULL after Clear: adds are ignored, a selection opens no page, and no girl counts as
    /// running.
    /// </summary>
    enum ListType
    {
        NULL,
        WEIXIN,
        PHONE
    }
    ListType listType;

    Vector3 scrollPos;
    float scrollWidth;
    float scrollHeight;
    float itemStartY;
    float currentScrollHeight;

    List<YJUiMessageGirlListItem> itemList = new List<YJUiMessageGirlListItem>();
    /// <summary>
    /// Zero after Clear; UpdateUi marks the item whose ID equals this.
    /// </summary>
    int selectGirlID;

    public void Init()
    {
        // 记录列表初始位置和大小，Clear 时还原
        scrollPos = itemScroll.content.localPosition;
        scrollWidth = itemScroll.content.rect.width;
        scrollHeight = itemScroll.content.rect.height;

        Clear();
    }

    public void Clear()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        itemScroll.content.localPosition = scrollPos;
        itemScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

        itemStartY = 0f;
        currentScrollHeight = 0f;

        listType = ListType.NULL;
        selectGirlID = 0;
    }

    //微信女孩列表
    public void SelectWeiXin()
    {
        // Clear resets listType to NULL, so the type has to be set after it.
        Clear();
        listType = ListType.WEIXIN;

        List<YJDataMessageInfo> list = MyGirl.sceneMgr.yj.data.message.GetWeiXinInfo();
        for (int i = 0; i < list.Count; i++)
        {
            AddItem(list[i].girlID);
        }

        SelectFirst();
    }

    //电话女孩列表
    public void SelectPhone()
    {
        Clear();
        listType = ListType.PHONE;

        List<YJDataMessageInfo> list = MyGirl.sceneMgr.yj.data.message.GetPhoneInfo();
        for (int i = 0; i < list.Count; i++)
        {
            AddItem(list[i].girlID);
        }

        SelectFirst();
    }

    //新的微信女孩，只在显示微信列表时加入
    public void AddWeiXinGirl(int _girlID)
    {
        if (listType == ListType.WEIXIN)
        {
            // There is no check for a girl already listed, so adding the same ID again creates a
            // second item. UpdateUi then shows the new item's tip and selection marks.
            AddItem(_girlID);
            UpdateUi();
        }
    }

    //新的电话女孩，只在显示电话列表时加入
    public void AddPhoneGirl(int _girlID)
    {
        if (listType == ListType.PHONE)
        {
            AddItem(_girlID);
            UpdateUi();
        }
    }

    //刷新提示和选中
    public void UpdateUi()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetTip(IsRuning(itemList[i].GetGirlID()));
            itemList[i].SetSelect(itemList[i].GetGirlID() == selectGirlID);
        }
    }

    //选中女孩：微信打开聊天页，电话打开通话记录页
    public void SelectGirl(int _girlID)
    {
        // The ID is stored before the page opens and the marks refresh, so UpdateUi highlights
        // this girl.
        selectGirlID = _girlID;

        if (listType == ListType.WEIXIN)
        {
            // With listType NULL no page opens, but the selection is still recorded.
            MyGirl.sceneMgr.yj.ui.message.chatPage.Open(_girlID);
        }
        else if (listType == ListType.PHONE)
        {
            MyGirl.sceneMgr.yj.ui.message.phonePage.Open(_girlID);
        }

        UpdateUi();
    }

    void AddItem(int _girlID)
    {
        if (itemPrefab != null)
        {
            // The size is read from the prefab, so every item is placed using the prefab's size.
            float itemWidth = itemPrefab.GetWidth();
            float itemHeight = itemPrefab.GetHeight();
            GameObject itemGO = GameObject.Instantiate(itemPrefab.gameObject, itemScroll.content.transform);
            itemGO.transform.localScale = Vector3.one;
            // Items are centred horizontally: content 500 and item 400 give x 50. y falls by each
            // item's height with no gap.
            itemGO.transform.localPosition = new Vector3(scrollWidth / 2 - itemWidth / 2, itemStartY, 0);
            YJUiMessageGirlListItem item = itemGO.GetComponent<YJUiMessageGirlListItem>();
            item.Init();
            item.SetData(_girlID);
            itemList.Add(item);

            itemStartY -= itemHeight;
            currentScrollHeight += itemHeight;

            // Only the height grows. Unlike the chat page, the content is not shifted, so the list
            // stays at its top.
            if (currentScrollHeight > itemScroll.content.rect.height)
            {
                itemScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
            }
        }
    }

    //默认选中有进行中对话的女孩，没有就选第一个
    void SelectFirst()
    {
        if (itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                // The first running girl in list order wins; each check scans that girl's whole
                // conversation list.
                if (IsRuning(itemList[i].GetGirlID()))
                {
                    SelectGirl(itemList[i].GetGirlID());
                    return;
                }
            }

            SelectGirl(itemList[0].GetGirlID());
        }
    }

    //女孩是否有进行中的对话
    bool IsRuning(int _girlID)
    {
        // Running is judged by tab: any WeiXin conversation, or any phone call, in its running
        // state.
        if (listType == ListType.WEIXIN)
        {
            List<YJDataMessageWeiXin> list = MyGirl.sceneMgr.yj.data.message.GetWeiXinList(_girlID);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].state == YJDataMessageDef.WEIXIN_STATE_RUNING)
                    {
                        return true;
                    }
                }
            }
        }
        else if (listType == ListType.PHONE)
        {
            List<YJDataMessagePhone> list = MyGirl.sceneMgr.yj.data.message.GetPhoneist(_girlID);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].state == YJDataMessageDef.PHONE_STATE_RUNING)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}

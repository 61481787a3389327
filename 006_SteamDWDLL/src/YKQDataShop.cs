/*
 * Stores two server lists for the shop: first-purchase IDs and per-item purchase counts. Each save
 * method clears and refills its list when given a non-null array and keeps it otherwise. Both
 * getters scan their list linearly.
 */
using UnityEngine;
using GameDWDLL;
using System.Collections.Generic;

public class YKQDataShop
{
    private List<int> firstIDList = new List<int>();
    private List<YKQDataShopBuyItem> buyItemList = new List<YKQDataShopBuyItem>();

    public YKQDataShop()
    {

    }

    public void Init()
    {

    }

    public void Clear()
    {
        firstIDList.Clear();
        buyItemList.Clear();
    }

    //存储首冲列表
    public void SaveFirstList(int[] _data)
    {
        if(_data != null)
        {
            firstIDList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                firstIDList.Add(_data[i]);
            }
        }
    }

    //存储购买历史
    public void SaveBuyList(BuyItemInfo[] _data)
    {
        if (_data != null)
        {
            buyItemList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YKQDataShopBuyItem data = new YKQDataShopBuyItem();
                data.ID = _data[i].itemid;
                data.buyCount = _data[i].itemcount;
                buyItemList.Add(data);
            }
        }
    }

    #region //获取
    //获取是否首冲
    public bool IsFirst(int _ID)
    {
        // An ID found in the stored list gives false; any other ID, or any ID while the list is
        // empty, gives true.
        for (int i = 0; i < firstIDList.Count; i++)
        {
            if (firstIDList[i] == _ID)
            {
                return false;
            }
        }
        return true;
    }

    //获取购买次数
    public int GetBuyCount(int _ID)
    {
        // Returns the count of the first entry with this ID, or 0 if none is stored.
        for (int i = 0; i < buyItemList.Count; i++)
        {
            if(buyItemList[i].ID == _ID)
            {
                return buyItemList[i].buyCount;
            }
        }
        return 0;
    }
    #endregion

}

/*
 * Tracks shop purchases and computes item prices. buyIDList holds IDs already bought at least once
 * and is read by IsFirst. countList holds per-item purchase counts from the server and is read by
 * GetBuyCount. Both lists are replaced wholesale by their Save methods. GetPrice and GetBuyPrice
 * compute a rising price from an item's base price, per-step increase and step cap.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJDataShop
{
    private List<int> buyIDList = new List<int>();
    private List<YJDataShopBuyCount> countList = new List<YJDataShopBuyCount>();

    public YJDataShop() 
    {
	
	}

	public void Init() {
	
	}

    public void Clear()
    {
        buyIDList.Clear();
        countList.Clear();
    }

    /// <summary>
    /// A null array keeps the current IDs, while a non-null one, even an empty one, replaces them.
    /// </summary>
    public void SaveBuyID(int[] _data)
    {
        if (_data != null)
        {
            buyIDList.Clear();

            for (int i = 0; i < _data.Length; ++i)
            {
                buyIDList.Add(_data[i]);
            }
        }
    }

    public void SaveBuyCount(TalsaTo.BuyItemInfo[] _data)
    {
        if (_data != null)
        {
            countList.Clear();

            for (int i = 0; i < _data.Length; ++i)
            {
                YJDataShopBuyCount info = new YJDataShopBuyCount();
                info.ID = _data[i].itemid;
                info.count = _data[i].itemcount;

                countList.Add(info);
            }
        }
    }

    /// <summary>
    /// Returns true when the ID is absent from the bought list, which includes the case of an empty
    /// list.
    /// </summary>
    public bool IsFirst(int _ID)
    {
        for (int i = 0; i < buyIDList.Count; ++i)
        {
            if (buyIDList[i] == _ID)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the first matching count, or 0 for an item with no entry.
    /// </summary>
    public int GetBuyCount(int _ID)
    {
        for (int i = 0; i < countList.Count; ++i)
        {
            if (countList[i].ID == _ID)
            {
                return countList[i].count;
            }
        }

        return 0;
    }

    /// <summary>
    /// Computes the price of the next single unit. When priceAdd is above 0, the price is price +
    /// priceAdd × steps, where steps is buyedCount capped at priceAddMax. Example: with price 100,
    /// priceAdd 10 and priceAddMax 3, a buyedCount of 2 gives 120 and a buyedCount of 5 gives 130.
    /// </summary>
    public int GetPrice(YJDataShopBuyItem _data)
    {
        int price = 0;

        if (_data.priceAdd > 0)
        {
            if (_data.buyedCount > _data.priceAddMax)
            {
                price += _data.price + _data.priceAdd * _data.priceAddMax;
            }
            else
            {
                price += _data.price + _data.priceAdd * _data.buyedCount;
            }
        }
        else
        {
            price = _data.price;
        }

        return price;
    }

    /// <summary>
    /// Computes the total for _addCount units bought together. The first unit is priced as in
    /// GetPrice. Each further unit raises the local buyed counter by one and adds that step's
    /// price, until the counter would pass priceAddMax; after that, each unit costs the capped
    /// price. Example: price 100, priceAdd 10, priceAddMax 3, buyedCount 1 and _addCount 3 give 110
    /// + 120 + 130 = 360.
    /// </summary>
    public int GetBuyPrice(YJDataShopBuyItem _data, int _addCount)
    {
        int price = 0;
        int buyed = _data.buyedCount;

        if (_data.priceAdd > 0)
        {
            if (_data.buyedCount > _data.priceAddMax)
            {
                price += _data.price + _data.priceAdd * _data.priceAddMax;
            }
            else
            {
                price += _data.price + _data.priceAdd * _data.buyedCount;
            }

            for (int i = 0; i < _addCount - 1; ++i)
            {
                if (buyed + 1 > _data.priceAddMax)
                {
                    price += _data.price + _data.priceAdd * _data.priceAddMax;
                }
                else
                {
                    buyed += 1;
                    price += _data.price + _data.priceAdd * buyed;
                }
            }
        }
        else
        {
            // Without a price step, every unit costs the same base price.
            price = _data.price*_addCount;
        }

        return price;
    }
}

public class YJDataShopDef
{
    public const int SHOP_TYPE_RMB = 1;
    public const int SHOP_TYPE_EQUIP = 2;
    public const int SHOP_TYPE_MONEY = 3;
    public const int SHOP_TYPE_GIFT_BAG = 4;

    public const int PRICE_TYPE_RMB = 1;
    public const int PRICE_TYPE_DIAMOND = 2;
    public const int PRICE_TYPE_MONEY = 3;
}

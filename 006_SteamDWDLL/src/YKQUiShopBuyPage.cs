/*
 * Product page of the shop, a fixed set of item slots that forwards Init, Clear and UpdateUi to
 * each slot.
 */
using GameDWDLL;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShopBuyPage : MonoBehaviour
{
    public Image pageImg;
    public GameObject itemListObj;
    public List<YKQUiShopBuyPageItem> itemList;

    public void Init() {
        if (itemList != null) {
            for (int n = 0; n < itemList.Count; n++) {
                itemList[n].Init();
            }
        }
    }

    public void Clear() {
        if (itemList != null) {
            for (int n = 0; n < itemList.Count; n++) {
                itemList[n].Clear();
            }
        }
    }

    public void UpdateUi() {
        if (itemList != null) {
            for (int n = 0; n < itemList.Count; n++) {
                itemList[n].UpdateUi();
            }
        }
    }

    public void SetShopType(int _shopType) {
        if (itemList != null) {
            // Entries from the config list go to slots in order. count stops at itemList.Count, so
            // with 6 slots and 8 entries the last two are not shown.
            List<ConfigDefYKQ.YKQShop> listItem = MyGirl.configMgr.ykq.GetShopList(_shopType);
            // A null list leaves the slots untouched.
            if (listItem != null) {
                int count = 0;
                for (int n = 0; n < listItem.Count; n++) {
                    if (count < itemList.Count) {
                        itemList[count].SetData(listItem[n]);
                        count++;
                    }
                }
            }

        }
    }
}

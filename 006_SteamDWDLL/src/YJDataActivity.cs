/*
 * Keeps the client-side list of activity entries built from server PlayerBillActivity records, one
 * YJDataActivityItem per record with its fields copied across. SaveList rebuilds the list, and
 * SaveAddList merges records by ID through Replace. Image textures are attached later by URL with
 * SaveImgTexture and read back with GetImgTexture. Lookups are linear scans that return the first
 * match. GetList hands out the live list, so callers see later saves.
 */
using UnityEngine;
using System.Collections.Generic;

public class YJDataActivity
{
    /// <summary>
    /// Entries keep the order of the server arrays, and IDs are not made unique when SaveList
    /// receives duplicates.
    /// </summary>
    private List<YJDataActivityItem> itemList = new List<YJDataActivityItem>();

    public YJDataActivity() { }

    public void Init()
    {
    }

    public void Clear()
    {
        itemList.Clear();
    }



    public void SaveList(TalsaTo.PlayerBillActivity[] _data)
    {
        // Null or empty input leaves the existing list untouched instead of clearing it.
        if (_data != null && _data.Length > 0)
        {
            itemList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataActivityItem item = new YJDataActivityItem();

                item.ID = _data[i].id;

                item.state = _data[i].state;

                item.type = _data[i].type;

                item.prize = _data[i].reward;

                item.imgUrl = _data[i].imageurl;

                item.currentVal = _data[i].finishvalue;

                item.targetVal = _data[i].value;

                item.titleID = _data[i].titleid;

                item.title = _data[i].title;

                item.targetPage = _data[i].target;

                itemList.Add(item);
            }
        }
    }

    /// <summary>
    /// Returns true only when at least one record had no matching ID and was appended; records that
    /// only update an existing entry leave the result false. Example: with IDs 5 and 9 stored,
    /// input 9 and 12 updates 9, appends 12 and returns true.
    /// </summary>
    public bool SaveAddList(TalsaTo.PlayerBillActivity[] _data)
    {
        bool isReplace = false;
        if (_data != null && _data.Length > 0)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                if (!Replace(_data[i]))
                {
                    YJDataActivityItem item = new YJDataActivityItem();

                    item.ID = _data[i].id;

                    item.state = _data[i].state;

                    item.type = _data[i].type;

                    item.prize = _data[i].reward;

                    item.imgUrl = _data[i].imageurl;

                    item.currentVal = _data[i].finishvalue;

                    item.targetVal = _data[i].value;

                    item.titleID = _data[i].titleid;

                    item.title = _data[i].title;

                    item.targetPage = _data[i].target;

                    itemList.Add(item);

                    isReplace = true;
                }
            }
        }
        return isReplace;
    }

    /// <summary>
    /// Overwrites the server fields of the first entry whose ID matches but leaves imgTexture
    /// alone, so a cached texture stays even if the image URL changes.
    /// </summary>
    private bool Replace(TalsaTo.PlayerBillActivity _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].ID == _data.id)
                {
                    itemList[i].ID = _data.id;

                    itemList[i].state = _data.state;

                    itemList[i].type = _data.type;

                    itemList[i].prize = _data.reward;

                    itemList[i].imgUrl = _data.imageurl;

                    itemList[i].currentVal = _data.finishvalue;

                    itemList[i].targetVal = _data.value;

                    itemList[i].titleID = _data.titleid;

                    itemList[i].title = _data.title;

                    itemList[i].targetPage = _data.target;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Only the first entry with that URL gets the texture; other entries sharing the URL keep
    /// their old one, and an unknown URL is ignored.
    /// </summary>
    public void SaveImgTexture(string _imgUrl, Texture _texture)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].imgUrl == _imgUrl)
            {
                itemList[i].imgTexture = _texture;
                break;
            }
        }
    }

    public List<YJDataActivityItem> GetList()
    {
        return itemList;
    }

    public YJDataActivityItem GetItem(int _ID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                return itemList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null both when no entry has the URL and when the matching entry has no texture yet.
    /// </summary>
    public Texture GetImgTexture(string _imgUrl)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].imgUrl == _imgUrl)
            {
                return itemList[i].imgTexture;
            }
        }
        return null;
    }
}

/*
 * Keeps the list of activities built from PlayerBillActivity records, with an image texture
 * attached to each one afterwards. SaveActivityList replaces the whole list, and SaveUrlImg fills
 * in textures by activity ID. GetActivityList and GetActivity read the list back.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDWDLL;

public class YKQDataActivity
{
	private List<YKQDataActivityItem> itemList = new List<YKQDataActivityItem>();

	public YKQDataActivity()
	{
	}

	public void Init()
	{
	}

	public void Clear()
	{
		this.itemList.Clear();
	}

	/// <summary>
	/// A null array leaves the current list as it is. Any non-null array, even an empty one,
	/// replaces the list.
	/// </summary>
	public void SaveActivityList(PlayerBillActivity[] _data)
	{
		if (_data != null)
		{
			this.itemList.Clear();
			for (int i = 0; i < _data.Length; i++)
			{
				YKQDataActivityItem ykqdataActivityItem = new YKQDataActivityItem();
				ykqdataActivityItem.ID = _data[i].id;
				ykqdataActivityItem.type = _data[i].type;
				// The incoming field names differ from the stored ones: target is stored as page,
				// titleid as descID, value as targetValue, finishvalue as currentValue and reward
				// as prize.
				ykqdataActivityItem.page = _data[i].target;
				ykqdataActivityItem.descID = _data[i].titleid;
				ykqdataActivityItem.targetValue = _data[i].value;
				ykqdataActivityItem.currentValue = _data[i].finishvalue;
				ykqdataActivityItem.state = _data[i].state;
				ykqdataActivityItem.prize = _data[i].reward;
				ykqdataActivityItem.imgUrl = _data[i].imageurl;
				this.itemList.Add(ykqdataActivityItem);
			}
		}
	}

	/// <summary>
	/// Sets the texture on every entry with the ID, not only the first one; an unknown ID is
	/// ignored. A later SaveActivityList builds new items, so textures set before it are lost.
	/// </summary>
	public void SaveUrlImg(Texture _texture, int _ID)
	{
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i].ID == _ID)
			{
				this.itemList[i].imgTexture = _texture;
			}
		}
	}

	public List<YKQDataActivityItem> GetActivityList()
	{
		// Returns the stored list itself, so any change a caller makes to it alters this data.
		return this.itemList;
	}

	public YKQDataActivityItem GetActivity(int _ID)
	{
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i].ID == _ID)
			{
				return this.itemList[i];
			}
		}
		return null;
	}
}

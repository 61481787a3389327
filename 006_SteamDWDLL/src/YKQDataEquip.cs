/*
 * Keeps the inventory as entries of item ID, count and type. SaveEquipList replaces the whole
 * list. AddEquip and Reward merge counts into the first entry with the same ID, and DelEquip
 * subtracts counts and then drops entries at zero or below. GetEquip, GetEquipByIndex and
 * GetEquipList hand out the live entries.
 */
using System;
using System.Collections.Generic;
using GameDWDLL;

public class YKQDataEquip
{
	private List<YKQDataEquipItem> equipList = new List<YKQDataEquipItem>();

	public YKQDataEquip()
	{
	}

	public void Init()
	{
	}

	public void Clear()
	{
		this.equipList.Clear();
	}

	/// <summary>
	/// A null array keeps the current list. The items are copied as given, with no merging of
	/// repeated IDs.
	/// </summary>
	public void SaveEquipList(ItemInfo[] _data)
	{
		if (_data != null)
		{
			this.equipList.Clear();
			for (int i = 0; i < _data.Length; i++)
			{
				YKQDataEquipItem item = new YKQDataEquipItem
				{
					ID = _data[i].itemid,
					count = _data[i].itemcount,
					type = _data[i].itemtype
				};
				this.equipList.Add(item);
			}
		}
	}

	/// <summary>
	/// Adds to an existing entry or creates a new one for each item: holding 5 of item 101 and
	/// adding 3 leaves 8.
	/// </summary>
	public void AddEquip(ItemInfo[] _data)
	{
		if (_data != null)
		{
			for (int i = 0; i < _data.Length; i++)
			{
				if (!this.CheckAdd(_data[i]))
				{
					YKQDataEquipItem item = new YKQDataEquipItem
					{
						ID = _data[i].itemid,
						count = _data[i].itemcount,
						type = _data[i].itemtype
					};
					this.equipList.Add(item);
				}
			}
		}
	}

	/// <summary>
	/// Adds the item's count, of either sign, to the first entry with its ID and returns true. It
	/// returns false when the ID is not held, so the caller can create the entry.
	/// </summary>
	private bool CheckAdd(ItemInfo _data)
	{
		for (int i = 0; i < this.equipList.Count; i++)
		{
			if (this.equipList[i].ID == _data.itemid)
			{
				this.equipList[i].count += _data.itemcount;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Subtracts each item from its entry and ignores IDs that are not held; holding 5 and deleting
	/// 5 leaves 0, and the entry is removed. The removal loop runs backward so that RemoveAt does
	/// not shift entries still to be checked.
	/// </summary>
	public void DelEquip(ItemInfo[] _data)
	{
		if (_data != null)
		{
			for (int i = 0; i < _data.Length; i++)
			{
				this.CheckDel(_data[i]);
			}
			for (int j = this.equipList.Count - 1; j >= 0; j--)
			{
				if (this.equipList[j].count <= 0)
				{
					this.equipList.RemoveAt(j);
				}
			}
		}
	}

	private void CheckDel(ItemInfo _data)
	{
		for (int i = 0; i < this.equipList.Count; i++)
		{
			if (this.equipList[i].ID == _data.itemid)
			{
				this.equipList[i].count -= _data.itemcount;
				break;
			}
		}
	}

	/// <summary>
	/// Positive counts add to an entry or create one. Negative counts only subtract from an entry
	/// that already exists, and zero counts are skipped. Holding 2 and receiving -3 leaves -1, so
	/// the cleanup loop then removes the entry.
	/// </summary>
	public void Reward(ItemInfo[] _data)
	{
		if (_data != null)
		{
			for (int i = 0; i < _data.Length; i++)
			{
				if (_data[i].itemcount > 0)
				{
					if (!this.CheckAdd(_data[i]))
					{
						YKQDataEquipItem item = new YKQDataEquipItem
						{
							ID = _data[i].itemid,
							count = _data[i].itemcount,
							type = _data[i].itemtype
						};
						this.equipList.Add(item);
					}
				}
				else if (_data[i].itemcount < 0)
				{
					this.CheckAdd(_data[i]);
				}
			}
			for (int j = this.equipList.Count - 1; j >= 0; j--)
			{
				if (this.equipList[j].count <= 0)
				{
					this.equipList.RemoveAt(j);
				}
			}
		}
	}

	public YKQDataEquipItem GetEquip(int _ID)
	{
		for (int i = 0; i < this.equipList.Count; i++)
		{
			if (this.equipList[i].ID == _ID)
			{
				return this.equipList[i];
			}
		}
		return null;
	}

	public YKQDataEquipItem GetEquipByIndex(int _index)
	{
		// Returns null for an index at or beyond the count.
		if (_index < this.equipList.Count)
		{
			return this.equipList[_index];
		}
		return null;
	}

	/// <summary>
	/// Returns the stored list itself, not a copy.
	/// </summary>
	public List<YKQDataEquipItem> GetEquipList()
	{
		return this.equipList;
	}

	public int GetEquipListCount()
	{
		return this.equipList.Count;
	}
}

/*
 * Holds a fixed set of resource counters shown at the top of a page. Init and UpdateUi pass the
 * call on to every item in itemList. SetData assigns one type to each of three slots.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

//玩家信息界面
public class YJUiMyInfo : MonoBehaviour
{
	public enum MyInfoItemType	//物品类型
	{
		NULL = 0,
		DIAMOND = 1,	//钻石
		MONEY = 2,	//金币
		POWER = 3,	//体力
		EQUIP = 4,	//装备
		PIECE = 5,	//碎片
	}

	public List<YJUiMyInfoItem> itemList;	//要显示的用户信息列表，注意：列表顺序就是显示顺序
	

	//*******************************
	//public function

	public void Init()
	{
		if (itemList != null) {
			for (int i = 0; i < itemList.Count; i++) {
				itemList [i].Init ();
			}
		}
	}

	public void Run(float _time)
	{
	}

	public void Clear()
	{
	}

	public void UpdateUi()
	{
		if (itemList != null) {
			for (int i = 0; i < itemList.Count; i++) {
				itemList [i].UpdateUi ();
			}
		}
	}

	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}

	public void SetData(MyInfoItemType _type1, MyInfoItemType _type2, MyInfoItemType _type3)
	{
		// Exactly three items are required; with any other count, every item keeps its current
		// type.
		if (itemList != null && itemList.Count == 3) {
			itemList [0].SetData (_type1);
			itemList [1].SetData (_type2);
			itemList [2].SetData (_type3);
		}
	}
}

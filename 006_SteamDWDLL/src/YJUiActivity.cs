/*
 * Activity window that builds a vertical scroll list of title items from the activity data,
 * selects the first item on Open and shows the selected activity in the info page. Init records
 * the scroll content's starting position and size so Clear and UpdateList can restore them, which
 * is why Init must run before Open. Title items call SelectItem back when clicked, and UpdateUi
 * refreshes their data and redraws the info page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiActivity : MonoBehaviour
{
	public YJUiActivityTitleItem titleItemPrefab;

	public Button closeBtn;

	public ScrollRect titleList;

	public YJUiActivityInfoPage infoPage;

	private List<YJUiActivityTitleItem> titleItemList = new List<YJUiActivityTitleItem>();

	/// <summary>
	/// Baseline position and size of the scroll content captured in Init; every rebuild starts from
	/// them.
	/// </summary>
	private Vector3 scrollPos;

	private float scrollWidth;

	private float scrollHeight;

	/// <summary>
	/// Set to null in Clear without calling Unselect, because the items are destroyed right after.
	/// </summary>
	private YJUiActivityTitleItem currentTitleItem;

	public YJUiActivity()
	{
	}

	public void Clear()
	{
		this.titleList.content.localPosition = this.scrollPos;
		this.titleList.content.sizeDelta = new Vector2(this.scrollWidth, this.scrollHeight);
		this.currentTitleItem = null;
		for (int i = 0; i < this.titleItemList.Count; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.titleItemList[i].gameObject);
		}
		this.titleItemList.Clear();
		this.infoPage.Clear();
		this.infoPage.Close();
	}

	private void CloseBtnClick()
	{
		this.Close();
	}

	public void Close()
	{
		this.Clear();
		base.gameObject.SetActive(false);
	}

	private void GoPageBtnClick()
	{
	}

	public void Init()
	{
		this.closeBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.CloseBtnClick));
		this.scrollPos = this.titleList.content.localPosition;
		this.scrollWidth = this.titleList.content.rect.width;
		this.scrollHeight = this.titleList.content.rect.height;
		this.infoPage.Init();
		// Ending with Close leaves the window hidden and empty until Open.
		this.Close();
	}

	public void Open()
	{
		this.Clear();
		// The list is rebuilt before the first item is selected, and that selection opens the info
		// page.
		this.UpdateList();
		base.gameObject.SetActive(true);
		if (this.titleItemList != null && this.titleItemList.Count > 0)
		{
			this.SelectItem(this.titleItemList[0]);
		}
	}

	/// <summary>
	/// Clicking the item that is already selected does nothing, so the info page is not rebuilt.
	/// </summary>
	public void SelectItem(YJUiActivityTitleItem _item)
	{
		if (_item != null)
		{
			if (this.currentTitleItem != null)
			{
				if (this.currentTitleItem != _item)
				{
					this.currentTitleItem.Unselect();
					this.currentTitleItem = _item;
					this.currentTitleItem.Select();
					this.UpdateUi();
				}
			}
			else
			{
				this.currentTitleItem = _item;
				this.currentTitleItem.Select();
				this.UpdateUi();
			}
		}
	}

	/// <summary>
	/// Rows step down from the top. With a row height of 60 and a spacing of 10, three rows sit at
	/// y -10, -80 and -150, and totalHeight is 10 + 3 × 70 = 220; the content grows only when that
	/// exceeds its current height.
	/// </summary>
	public void UpdateList()
	{
		for (int i = 0; i < this.titleItemList.Count; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.titleItemList[i].gameObject);
		}
		this.titleItemList.Clear();
		this.titleList.content.localPosition = this.scrollPos;
		this.titleList.content.sizeDelta = new Vector2(this.scrollWidth, this.scrollHeight);
		List<YJDataActivityItem> list = MyGirl.sceneMgr.yj.data.activity.GetList();
		if (list != null && this.titleItemPrefab != null && this.titleList != null)
		{
			float height = this.titleItemPrefab.GetHeight();
			float spacing = 10f;
			float posY = 0f - spacing;
			float totalHeight = spacing;
			for (int i = 0; i < list.Count; i++)
			{
				GameObject itemObj = UnityEngine.Object.Instantiate<GameObject>(this.titleItemPrefab.gameObject, this.titleList.content.transform);
				itemObj.transform.localScale = Vector3.one;
				itemObj.transform.localPosition = new Vector3(this.scrollWidth, posY, 0f);
				YJUiActivityTitleItem titleItem = itemObj.GetComponent<YJUiActivityTitleItem>();
				titleItem.Init();
				titleItem.SetData(list[i]);
				this.titleItemList.Add(titleItem);
				posY -= height + spacing;
				totalHeight += height + spacing;
			}
			if (totalHeight > this.titleList.content.rect.height)
			{
				this.titleList.content.sizeDelta = new Vector2(this.scrollWidth, totalHeight);
			}
		}
	}

	/// <summary>
	/// Each title item first reloads its data by ID; then the info page is reopened (which clears
	/// it) and filled from the current item.
	/// </summary>
	public void UpdateUi()
	{
		for (int i = 0; i < this.titleItemList.Count; i++)
		{
			this.titleItemList[i].UpdateUi();
		}
		if (this.currentTitleItem != null)
		{
			this.infoPage.Open();
			this.infoPage.UpdateUi(this.currentTitleItem.GetData());
		}
	}
}

/*
 * Builds a vertical list of phone-call records for one girl inside a scroll view, with one
 * instantiated row per record. Init captures the content's starting position and size. Clear
 * destroys the rows and restores those values. Open clears the list, stores the girl ID, shows the
 * page and rebuilds the rows from message data. AddPhone appends one row using the same running
 * layout state (itemStartY and currentScrollHeight), and SetState changes an existing row's read
 * state in place.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//接过的电话界面
public class YJUiMessagePhonePage : MonoBehaviour
{
	public YJUiMessagePhonePageItem phoneItemPrefab;
	public ScrollRect itemScroll;

	/// <summary>
	/// Captured by Init from the scroll content and restored by Clear, so Init must run before
	/// Clear or Open.
	/// </summary>
	Vector3 scrollPos;
	float scrollWidth;
	float scrollHeight;
	/// <summary>
	/// Y position for the next row; it starts at 0 and drops by row height plus ITEM_SPACE_Y for
	/// each row, so rows stack downward.
	/// </summary>
	float itemStartY;
	const float ITEM_SPACE_Y = 20;

	/// <summary>
	/// Total height used by rows so far; the content is only resized when this exceeds its current
	/// height.
	/// </summary>
	float currentScrollHeight;

	List<YJUiMessagePhonePageItem> itemList = new List<YJUiMessagePhonePageItem> ();
	/// <summary>
	/// 0 means no girl is shown, and AddPhone ignores records while it is 0.
	/// </summary>
	int girlID;

	//*******************************
	//public function

	public void Init()
	{
		scrollPos = itemScroll.content.localPosition;
		scrollWidth = itemScroll.content.rect.width;
		scrollHeight = itemScroll.content.rect.height;

		Close ();
	}

	public void Clear()
	{
		for (int i = 0; i < itemList.Count; i++) {
			// DestroyImmediate removes the old rows at once, so a rebuild in the same call does
			// not leave them alive until the end of the frame.
			DestroyImmediate (itemList [i].gameObject);
		}
		itemList.Clear ();

		itemScroll.content.localPosition = scrollPos;
		itemScroll.content.sizeDelta = new Vector2 (scrollWidth, scrollHeight);

		itemStartY = 0f;
		currentScrollHeight = 0f;

		girlID = 0;
	}

	public void UpdateUi()
	{
	}

	public void Open(int _girlID)
	{
		Clear ();

		girlID = _girlID;

		gameObject.SetActive (true);

		CreateRecord ();
	}

	public void Close()
	{
		Clear ();

		gameObject.SetActive (false);
	}

	//********************************
	//private function

	//生成电话记录
	void CreateRecord()
	{
		List<YJDataMessagePhone> phoneist = MyGirl.sceneMgr.yj.data.message.GetPhoneist (girlID);
		if (phoneItemPrefab != null && phoneist != null && phoneist.Count > 0) {
			float itemWidth = phoneItemPrefab.GetWidth ();
			float itemHeight = phoneItemPrefab.GetHeight ();
			for (int i = 0; i < phoneist.Count; i++) {
				GameObject itemGO = GameObject.Instantiate (phoneItemPrefab.gameObject, itemScroll.content.transform);
				itemGO.transform.localScale = Vector3.one;
				// x is half the content width minus half the row width; for example, content 600
				// wide and a row 400 wide give x = 100.
				itemGO.transform.localPosition = new Vector3 (scrollWidth / 2 - itemWidth / 2, itemStartY, 0);
				YJUiMessagePhonePageItem item = itemGO.GetComponent<YJUiMessagePhonePageItem> ();
				item.Init ();
				item.SetData (girlID, phoneist [i].eventID, phoneist [i].stroyID, phoneist [i].state);
				itemList.Add (item);
				// With rows 100 high, the rows land at y = 0, -120, -240 and so on.
				itemStartY -= itemHeight + ITEM_SPACE_Y;

				currentScrollHeight += itemHeight + ITEM_SPACE_Y;
			}

			// The content is only ever enlarged here; Clear is what restores the original height.
			if (currentScrollHeight > itemScroll.content.rect.height) {
				itemScroll.content.sizeDelta = new Vector2 (scrollWidth, currentScrollHeight);
			}
		}
	}

	//添加记录
	public void AddPhone(int _girlID, int _eventID, int _stroyID, int _state)
	{
		// A record is appended only while the page is open for that same girl.
		if (girlID != 0 && _girlID == girlID && phoneItemPrefab != null) {
			float itemWidth = phoneItemPrefab.GetWidth ();
			float itemHeight = phoneItemPrefab.GetHeight ();
			GameObject itemGO = GameObject.Instantiate (phoneItemPrefab.gameObject, itemScroll.content.transform);
			itemGO.transform.localScale = Vector3.one;
			itemGO.transform.localPosition = new Vector3 (scrollWidth / 2 - itemWidth / 2, itemStartY, 0);
			YJUiMessagePhonePageItem item = itemGO.GetComponent<YJUiMessagePhonePageItem> ();
			item.Init ();
			item.SetData (girlID, _eventID, _stroyID, _state);
			itemList.Add (item);
			itemStartY -= itemHeight + ITEM_SPACE_Y;

			currentScrollHeight += itemHeight + ITEM_SPACE_Y;

			if (currentScrollHeight > itemScroll.content.rect.height) {
				itemScroll.content.sizeDelta = new Vector2 (scrollWidth, currentScrollHeight);
			}
		}
	}

	//设置状态
	public void SetState(int _girlID, int _eventID, int _stroyID, int _state)
	{
		for (int i = 0; i < itemList.Count; i++) {
			// Rows are matched on girl, event and story IDs, and only the first match is updated.
			if (itemList [i].GetGirlID() == _girlID && itemList [i].GetEventID () == _eventID && itemList [i].GetStroyID () == _stroyID) {
				itemList [i].SetState (_state);
				break;
			}
		}
	}
}

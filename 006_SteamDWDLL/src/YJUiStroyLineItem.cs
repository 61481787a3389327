/*
 * One node on the story timeline. It shows either a single config event or the merged final node
 * that stands for several events. Either way, CreateLine at once draws connector segments back to
 * predecessor nodes already registered on the story-line page, and keeps them in lineList tagged
 * by predecessor ID. UpdateUi later reads story progress to remove the mask and highlight the
 * current event. Unlocking lights only those segments whose predecessor node is already unlocked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYJ;

public class YJUiStroyLineItem : MonoBehaviour {

	public RawImage iconImg;
	public Image heartImg;
	public Image selectImg;
	public Image maskImg;
	public Text tipText;
	public Text dayText;
	public Text favorText;

	/// <summary>
	/// True for the merged final node. In that case eventIDList stands in for eventID, which
	/// SetLastData never sets.
	/// </summary>
	private bool isLastItem = false;

	/// <summary>
	/// One-way: set by Unlock and cleared only by Init.
	/// </summary>
	private bool isUnlock = false;

	private int eventID;
	/// <summary>
	/// Predecessor IDs parsed from comma-separated config text; connectors are drawn from these
	/// nodes.
	/// </summary>
	private List<int> previousIDList = new List<int>();
	private List<int> nextIDList = new List<int>();

	private List<int> eventIDList = new List<int>();

	/// <summary>
	/// Segments created by this node. Each one ends at this node and carries the ID of the
	/// predecessor it starts from.
	/// </summary>
	private List<YJUiStroyLineLine> lineList = new List<YJUiStroyLineLine>();

	public void Init() {
		isLastItem = false;
		isUnlock = false;
		selectImg.gameObject.SetActive(false);
		tipText.text = string.Empty;
		dayText.text = string.Empty;
		favorText.text = string.Empty;
	}

	public void UpdateUi() {
		// A merged node unlocks if any of its events is unlocked, and is selected if any of them
		// is the current event.
		if (isLastItem) {
			for (int i = 0; i < eventIDList.Count; i++) {
				bool _unlock = MyGirl.sceneMgr.yj.data.stroyLine.IsUnlock(eventIDList[i]);
				if (_unlock) {
					Unlock();
					break;
				}
			}
			selectImg.gameObject.SetActive(false);
			for (int i = 0; i < eventIDList.Count; i++) {
				if (eventIDList[i] == MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID()) {
					selectImg.gameObject.SetActive(true);
					break;
				}
			}
			
		} else {
			// Nothing re-masks a node when this is false, so once unlocked it stays uncovered.
			bool _unlock = MyGirl.sceneMgr.yj.data.stroyLine.IsUnlock(eventID);
			if (_unlock ) {
				Unlock();
			}
			if (MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID() == eventID) {
				selectImg.gameObject.SetActive(true);
			} else {
				selectImg.gameObject.SetActive(false);
			}
		}
	}

	public void SetData(YJStroyLine _data) {
		isLastItem = false;
		this.eventID = _data.ID;
		this.previousIDList = MyGirl.utilString.CutStringToInt(_data.previousID,',');
		this.nextIDList = MyGirl.utilString.CutStringToInt(_data.nextID,',');
		iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
		tipText.text = _data.tip;
		// Day text is set only for a positive day; otherwise it stays empty from Init. Favor is
		// shown even when it is 0.
		if (_data.day > 0 ) {
			dayText.text = "第" + _data.day.ToString() + "天";
		}
		favorText.text = _data.favor.ToString();
		CreateLine();
	}

	/// <summary>
	/// The lists are stored by reference, not copied; CreateCol builds fresh lists for each call.
	/// </summary>
	public void SetLastData(int _day, int _favor , List<int> _lastIDList, List<int> _previousIDList) {
		isLastItem = true;
		eventIDList = _lastIDList;
		previousIDList = _previousIDList;
		tipText.text = "大结局";
		if (_day > 0) {
			dayText.text = "第" + _day.ToString() + "天";
		}
		favorText.text = _favor.ToString();
		// The icon comes from the first event's config; an empty list leaves the cloned icon
		// unchanged.
		if (eventIDList != null && eventIDList.Count > 0) { 
			YJStroyLine _data = MyGirl.configMgr.yj.GetStroyLine(eventIDList[0]);
			if (_data != null) {
				iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
			}
		}
		CreateLine();
	}

	/// <summary>
	/// A segment lights only if its predecessor is already unlocked when this runs. A predecessor
	/// unlocked later doesn't light it until this node's Unlock runs again.
	/// </summary>
	private void Unlock() {
		isUnlock = true;
		maskImg.gameObject.SetActive(false);
		if (lineList != null && previousIDList != null) {
			for (int i = 0; i < previousIDList.Count; i++) {
				YJUiStroyLineItem _item = MyGirl.sceneMgr.yj.ui.stroyLine.GetItem(previousIDList[i]);
				if (_item != null) {
					if (_item.IsUnlock()) {
						UnlockLine(_item.GetEventID());
					}
				}
			}
		}
	}

	/// <summary>
	/// Every segment starts at the predecessor's right edge and half its height, read from the
	/// predecessor's position and icon size. Segments are parented beside the nodes so they scroll
	/// with them.
	/// </summary>
	private void CreateLine() {
		if (previousIDList != null && previousIDList.Count > 0 && MyGirl.sceneMgr.yj.ui.stroyLine.line0 != null && MyGirl.sceneMgr.yj.ui.stroyLine.line1 != null) {
			for (int i = 0; i < previousIDList.Count; i++) {
				YJUiStroyLineItem _item = MyGirl.sceneMgr.yj.ui.stroyLine.GetItem(previousIDList[i]);
				if (_item != null) {
					// Same row: a single horizontal segment bridges the gap. A predecessor at x 20
					// with width 100 and this node at x 250 gives a segment at x 120 that is 130
					// wide.
					if (_item.transform.localPosition.y == transform.localPosition.y) {
						Vector3 _pos = new Vector3(_item.transform.localPosition.x + _item.GetWidth(),_item.transform.localPosition.y - _item.GetHeight() / 2,0);
						GameObject _lineObj = Object.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line0.gameObject,transform.parent);
						_lineObj.transform.localScale = Vector3.one;
						_lineObj.transform.localPosition = _pos;
						YJUiStroyLineLine _lineScript = _lineObj.GetComponent<YJUiStroyLineLine>();
						_lineScript.Init();
						_lineScript.SetData(previousIDList[i]);
						_lineScript.SetWidth(transform.localPosition.x - _lineScript.transform.localPosition.x);
						lineList.Add(_lineScript);
					} else {
						// Different rows: two horizontal halves of the gap. In the example above
						// each is 65 wide, and the second starts at x 185 at this node's
						// mid-height.
						float _lineWidth = (transform.localPosition.x - (_item.transform.localPosition.x + _item.GetWidth())) / 2;
						Vector3 _pos = new Vector3(_item.transform.localPosition.x + _item.GetWidth(),_item.transform.localPosition.y - _item.GetHeight() / 2,0);
						Vector3 _pos1 = new Vector3(transform.localPosition.x - _lineWidth,transform.localPosition.y - GetHeight() /2,0);
						GameObject _lineObj = Object.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line0.gameObject,transform.parent);
						_lineObj.transform.localScale = Vector3.one;
						_lineObj.transform.localPosition = _pos;
						YJUiStroyLineLine _lineScript = _lineObj.GetComponent<YJUiStroyLineLine>();
						_lineScript.Init();
						_lineScript.SetData(previousIDList[i]);
						_lineScript.SetWidth(_lineWidth);
						lineList.Add(_lineScript);
						_lineObj = Object.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line0.gameObject,transform.parent);
						_lineObj.transform.localScale = Vector3.one;
						_lineObj.transform.localPosition =_pos1;
						_lineScript = _lineObj.GetComponent<YJUiStroyLineLine>();
						_lineScript.Init();
						_lineScript.SetData(previousIDList[i]);
						_lineScript.SetWidth(_lineWidth);
						lineList.Add(_lineScript);
						// The vertical segment is always anchored at the higher of the two
						// endpoints, so its height comes out positive in both branches.
						if (_item.transform.localPosition.y < transform.localPosition.y) {
							_lineObj = Object.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line1.gameObject,transform.parent);
							_lineObj.transform.localScale = Vector3.one;
							_lineObj.transform.localPosition = _pos1;
							_lineScript = _lineObj.GetComponent<YJUiStroyLineLine>();
							_lineScript.Init();
							_lineScript.SetData(previousIDList[i]);
							_lineScript.SetHeight(_pos1.y - _pos.y);
							lineList.Add(_lineScript);
						} else if (_item.transform.localPosition.y > transform.localPosition.y) {
							_lineObj = Object.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line1.gameObject,transform.parent);
							_lineObj.transform.localScale = Vector3.one;
							_lineObj.transform.localPosition = new Vector3(_pos1.x,_pos.y,0);
							_lineScript = _lineObj.GetComponent<YJUiStroyLineLine>();
							_lineScript.Init();
							_lineScript.SetData(previousIDList[i]);
							_lineScript.SetHeight(_pos.y - _pos1.y);
							lineList.Add(_lineScript);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Lights every segment tagged with this predecessor ID, which is up to three per predecessor.
	/// </summary>
	private void UnlockLine(int _eventID) {
		if (lineList != null) {
			for (int i = 0; i < lineList.Count; i++) {
				if (lineList[i].GetEventID() == _eventID) {
					lineList[i].Unlock();
				}
			}
		}
	}

	public bool IsLast() {
		return isLastItem;
	}

	/// <summary>
	/// Always false for single-event nodes, whose eventIDList stays empty.
	/// </summary>
	public bool IsLastEvent(int _eventID) {
		if (eventIDList != null && eventIDList.Count > 0) {
			for(int i = 0; i < eventIDList.Count; i++) {
				if (eventIDList[i] == _eventID) {
					return true;
				}
			}
		}
		return false;
	}

	public bool IsUnlock() {
		return isUnlock;
	}

	public int GetEventID() {
		return eventID;
	}

	/// <summary>
	/// Node size is the icon rect's size; without an icon it is 0, and layout falls back to the
	/// spacing alone.
	/// </summary>
	public float GetWidth() {
		if (iconImg != null) {
			return iconImg.rectTransform.rect.width;
		}
		return 0;
	}

	public float GetHeight() {
		if (iconImg != null) {
			return iconImg.rectTransform.rect.height;
		}
		return 0;
	}

}

/*
 * Builds and drives a horizontally scrolling story-line page. Init sizes the scroll view, creates
 * one node per config story entry, then hides the page. Consecutive entries that share an index
 * form a column, and the final group collapses into one merged node. Open refreshes every node and
 * scrolls so the current event is centred. While a guide is active, Open also arms a timestamp
 * that Run turns into a single guide check 0.4 s later. While drawing connectors, nodes find their
 * predecessors through MyGirl.sceneMgr.yj.ui.stroyLine.GetItem, so the order in which items are
 * created matters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYJ;

public class YJUiStroyLine : MonoBehaviour {

	public YJUiStroyLineLine line0;
	public YJUiStroyLineLine line1;
	public YJUiStroyLineItem lineItem;

	public YJUiMyInfo myInfo;
	public YJUiGirlInfo girlInfo;

	public Button loveBtn;
	public Button backBtn;

	public ScrollRect itemScroll;
	/// <summary>
	/// Every created node, in creation order: columns from left to right, top to bottom within a
	/// column, with the merged final node last.
	/// </summary>
	private List<YJUiStroyLineItem> itemList = new List<YJUiStroyLineItem>();
	/// <summary>
	/// Content position and size are captured in Init before any item widens the content.
	/// MoveCurrentEvent restarts from itemScrollPos, so repeated opens don't add up offsets.
	/// </summary>
	private Vector3 itemScrollPos;
	private float itemScrollWidth;
	private float itemScrollHeight;

	/// <summary>
	/// Time.time at which a pending guide check was armed; 0 means no check is pending.
	/// </summary>
	private float startCheckGuideTime = 0;

	public void Init() {

		myInfo.Init();
		myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);
		girlInfo.Init();

		loveBtn.onClick.AddListener(LoveBtnClick);
		backBtn.onClick.AddListener(BackBtnClick);

		// The viewport is stretched to the canvas root's width and keeps the content's current
		// height.
		itemScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width,itemScroll.content.rect.height);
		itemScrollPos = itemScroll.content.localPosition;
		itemScrollWidth = itemScroll.content.rect.width;
		itemScrollHeight = itemScroll.content.rect.height;

		// Nodes are built once here; the page then stays hidden until Open.
		CreateItem();
		Close();

	}

	private void LoveBtnClick() {
		MyGirl.sound.PlayBtnSound();
		MyGirl.commandMgr.yj.StroyLineRun(MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID());
	}

	private void BackBtnClick() {
		MyGirl.sound.PlayBtnSound();
		MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
		MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);
	}

	/// <summary>
	/// Centres the current node. The new x is the saved x, minus the node's x, plus half the
	/// viewport, minus half the node width. With a viewport of 1000 and a node at x 710 that is 100
	/// wide, the result is the saved x minus 260. A merged final node matches when its event list
	/// holds the current ID.
	/// </summary>
	private void MoveCurrentEvent() {
		itemScroll.content.localPosition = itemScrollPos;
		Vector3 _localPos = itemScroll.content.localPosition;
		int _id = MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID();
		float _width = 0;

		for (int i = 0; i < itemList.Count; i++) {
			if (itemList[i].GetEventID() == _id) {
				_width = itemList[i].GetWidth();
				_localPos.x -= itemList[i].transform.localPosition.x;
				continue;
			} else if ( itemList[i].IsLast() && itemList[i].IsLastEvent(_id) ) {
				_width = itemList[i].GetWidth();
				_localPos.x -= itemList[i].transform.localPosition.x;
				continue;
			}
		}

		// When no node matched, _width stays 0 and the content shifts only by half the viewport
		// width.
		_localPos.x += itemScroll.GetComponent<RectTransform>().rect.width / 2;
		_localPos.x -= _width / 2;
		itemScroll.content.localPosition = _localPos;
	}

	public void Run(float _time) {
		// The check fires at most once per Open, because the stamp is reset to 0 before CheckGuide
		// runs.
		if (gameObject.activeSelf && startCheckGuideTime != 0) {
			if (_time - startCheckGuideTime >= 0.4f) {
				startCheckGuideTime = 0;
				MyGirl.sceneMgr.yj.ui.guide.CheckGuide();
			}
		}
	}
	
	public void Clear( ) {
		
	}
	
	public void UpdateUi( ) {
		UpdateRoleInfo();
		// A mainStroyState of -2 hides the love button; any other value shows it.
		if (MyGirl.sceneMgr.yj.data.role.mainStroyState == -2) {
			loveBtn.gameObject.SetActive(false);
		} else {
			loveBtn.gameObject.SetActive(true);
		}
		// Nodes refresh in creation order, so a predecessor is unlocked before its successors, and
		// the successors' Unlock can light their lines in the same pass.
		for (int i = 0; i < itemList.Count; i++) {
			itemList[i].UpdateUi();
		}
	}

	public void UpdateRoleInfo( ) {
		myInfo.UpdateUi();
		girlInfo.UpdateUi();
	}
	
	public void Open() {
		// Nodes are refreshed and the content positioned before the page becomes visible.
		UpdateUi();
		MoveCurrentEvent();
		gameObject.SetActive(true);
		if (MyGirl.sceneMgr.yj.ui.guide.IsGuideNow()) {
			startCheckGuideTime = Time.time;
		} else {
			startCheckGuideTime = 0;
		}
	}
	
	public void Close() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Groups runs of equal index into columns, starting at x 20 and stepping by node width plus
	/// 130. With three groups and a node width of 100, the total width is 20+230+230+100+20 = 600.
	/// </summary>
	private void CreateItem() {
		List<YJStroyLine> _data = MyGirl.configMgr.yj.GetStroyLineList();
		if (_data != null && lineItem != null && itemScroll != null) {
			List<YJStroyLine> _colData = new List<YJStroyLine>();
			float _width = lineItem.GetWidth();
			float _spaceWidth = 20;
			float _spaceHeight = 130;
			float _x = _spaceWidth;
			float _widthTotel = _spaceWidth;
			int _index = -1;
			for (int i = 0; i < _data.Count; i++) {
				// Starting at -1 with an empty column makes the first entry open the first column.
				if (_data[i].index != _index && _colData.Count == 0) {
					_index = _data[i].index;
					_colData.Add(_data[i]);
				} else if (_data[i].index == _index && _colData.Count > 0) {
					_colData.Add(_data[i]);
				} else if (_data[i].index != _index && _colData.Count > 0) {
					CreateCol(_colData, _x, false);
					_x += _width + _spaceHeight;
					_widthTotel += _width + _spaceHeight;
					_index = _data[i].index;
					_colData.Clear();
					_colData.Add(_data[i]);
				}
				// The last group always becomes the merged final column, whatever its size.
				if (i == _data.Count - 1) {
					CreateCol(_colData, _x, true);
					_x += _width;
					_widthTotel += _width + _spaceWidth;
				}
			}

			// The content only grows; it is never shrunk below its designed width.
			if (_widthTotel > itemScroll.content.rect.width) {
				itemScroll.content.sizeDelta = new Vector2(_widthTotel,itemScrollHeight);
			}

		}
	}

	/// <summary>
	/// Places the column vertically inside content height H with node height h and a gap of 30.
	/// Each branch computes the top y and then steps down by h+30.
	/// </summary>
	private void CreateCol(List<YJStroyLine> _colData, float _startX, bool _isLast) {
		if (lineItem != null && itemScroll != null) {
			float _height = lineItem.GetHeight();
			float _spaceHeight = 30;
			// The merged node sits at the bottom, at y = -H/2 + h/2. It uses the first positive
			// day and favor in the group, plus every ID and predecessor ID.
			if (_isLast) {
				float _y = - itemScroll.content.rect.height / 2 + _height / 2;
				List<int> _lastIDList = new List<int>();
				List<int> _previousIDList = new List<int>();
				int _timeLimit = 0;
				int _favorLimit = 0;
				for (int i = 0; i < _colData.Count; i++) {
					if (_colData[i].day > 0 && _timeLimit == 0) {
						_timeLimit = _colData[i].day;
					}
					if (_colData[i].favor > 0 && _favorLimit == 0)  {
						_favorLimit = _colData[i].favor;
					}
					_lastIDList.Add(_colData[i].ID);
					_previousIDList.AddRange(MyGirl.utilString.CutStringToInt(_colData[i].previousID,','));
				}
				CreateLastColItem(new Vector3(_startX,_y,0),_timeLimit,_favorLimit,_lastIDList,_previousIDList);
			} else if (_colData.Count == 1 && _colData[0].stroyType == 2) {
				float _y = -itemScroll.content.rect.height / 2 + _height + _spaceHeight;
				CreateColItem(new Vector3(_startX,_y,0),_colData[0]);
			} else if ( _colData.Count % 2 == 0 ) {
				float _y = -itemScroll.content.rect.height / 2 + (_height + _spaceHeight)*(_colData.Count / 2);
				for (int i = 0; i < _colData.Count; i++) {
					CreateColItem(new Vector3(_startX,_y,0),_colData[i]);
					_y -= _height + _spaceHeight;
				}
			} else {
				float _y = -itemScroll.content.rect.height / 2 + (_height + _spaceHeight)*(_colData.Count / 2) + _height / 2;
				for (int i = 0; i < _colData.Count; i++) {
					CreateColItem(new Vector3(_startX,_y,0),_colData[i]);
					_y -= _height + _spaceHeight;
				}
			}
		}
	}

	private void CreateColItem(Vector3 _pos, YJStroyLine _data) {
		if (lineItem != null && itemScroll != null) {
			// The clone is parented under the scroll content. SetData runs before Add, so the
			// node's CreateLine only finds nodes that were created earlier.
			GameObject _itemObj = Object.Instantiate(lineItem.gameObject,itemScroll.content);
			_itemObj.transform.localScale = Vector3.one;
			_itemObj.transform.localPosition = _pos;
			YJUiStroyLineItem _itemScript = _itemObj.GetComponent<YJUiStroyLineItem>();
			_itemScript.Init();
			_itemScript.SetData(_data);
			itemList.Add(_itemScript);
		}
	}

	private void CreateLastColItem(Vector3 _pos, int _day, int _favor , List<int> _lastIDList, List<int> _previousIDList) {
		if (lineItem != null && itemScroll != null) {
			GameObject _itemObj = Object.Instantiate(lineItem.gameObject,itemScroll.content);
			_itemObj.transform.localScale = Vector3.one;
			_itemObj.transform.localPosition = _pos;
			YJUiStroyLineItem _itemScript = _itemObj.GetComponent<YJUiStroyLineItem>();
			_itemScript.Init();
			_itemScript.SetLastData (_day,_favor,_lastIDList,_previousIDList);
			itemList.Add(_itemScript);
		}
	}

	/// <summary>
	/// Linear scan; returns the first node with that eventID, or null.
	/// </summary>
	public YJUiStroyLineItem GetItem(int _eventID) {
		if (itemList != null) {
			for (int i = 0; i < itemList.Count; i++) {
				if (itemList[i].GetEventID() == _eventID) {
					return itemList[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the live list itself, the same instance this page appends to.
	/// </summary>
	public List<YJUiStroyLineItem> GetItemList() {
		return itemList;
	}

	/// <summary>
	/// True when no delayed guide check is pending: either no guide was active at Open, or the
	/// check has already fired.
	/// </summary>
	public bool IsGuideReady() {
		if (startCheckGuideTime == 0) {
			return true;
		}
		return false;
	}

}

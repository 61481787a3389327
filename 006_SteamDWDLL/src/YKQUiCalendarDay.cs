/*
 * Lays out one day column of the calendar. Init caches the column's resting position and prepares
 * its time-slot markers. AddEvent then creates an event button from a prefab chosen by the event's
 * duration and places it at the marker whose startTime matches. The spawned buttons are kept in
 * eventBtnList, which the fade, delete, lookup and state-check methods all walk. Select and
 * UnSelect slide the whole column between a target and the cached position, and lookups for the
 * current event compare week, day and startTime with the calendar data's current event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

/* 日历 天 */
public class YKQUiCalendarDay : MonoBehaviour {

	public Image img;
	public Text dayText;
	public List<YKQUiCalendarDayTimePos> timePosList;

	public int day;

	/// <summary>
	/// Resting local position captured in Init and used by UnSelect to slide back, so calling
	/// UnSelect before Init moves the column to the origin.
	/// </summary>
	private Vector3 objPos = Vector3.zero;
	/// <summary>
	/// Buttons spawned by AddEvent, in insertion order; DelEvent and DelAllEvent destroy their
	/// GameObjects as well as dropping them from this list.
	/// </summary>
	private List<YKQUiCalendarEventBtn> eventBtnList = new List<YKQUiCalendarEventBtn>();


	/* -------------------------------- base -------------------------------- */

	// 初始化
	public void Init(){
		// Must run while the column is still at rest; if Select had already moved it, the moved
		// position would become the one UnSelect returns to.
		objPos = transform.localPosition;
		if (timePosList != null) {
			for (int i = 0; i < timePosList.Count; i++) {
				// Each marker caches its Image here; without this, GetTimeHieght reads 0 for that
				// slot.
				timePosList[i].Init();
			}
		}
		UpdateUi();
	}

	// 更新显示
	public void UpdateUi(){
		CheckCurrentWeek();
	}

	// 显示自己
	public void Show(){
		gameObject.SetActive (true);
	}

	// 隐藏自己
	public void Hide(){
		gameObject.SetActive(false);
	}

	/* -------------------------------- action -------------------------------- */

	// 渐淡
	public void FadeOut (float _time) {
		img.DOFade(0,_time).Play();
		dayText.DOFade(0,_time).Play();
		if (eventBtnList != null) {
			for (int i = 0; i < eventBtnList.Count; i++) {
				eventBtnList[i].FadeOut(_time);
			}
		}
	}
	// 渐显
	public void FadeIn (float _time) {
		img.DOFade(1,_time).Play();
		dayText.DOFade(1,_time).Play();
		if (eventBtnList != null) {
			for (int i = 0; i < eventBtnList.Count; i++) {
				eventBtnList[i].FadeIn(_time);
			}
		}
	}

	// 选择
	public void Select(Vector3 _pos,float _time){
		// Only the position tweens here; the alpha of the column and its buttons is left as it is.
		transform.DOLocalMove(_pos,_time).Play();
	}
	// 非选择
	public void UnSelect(float _time){
		// Example: with _time 1 the column slides back in 0.4 s while its image, text and buttons
		// fade back in over 0.8 s.
		transform.DOLocalMove(objPos,_time*0.4f).Play();
		FadeIn(_time*0.8f);
	}

	/* -------------------------------- logic -------------------------------- */

	// check
	public void CheckState(){
		CheckCurrentWeek ();
		if (eventBtnList != null) {
			for (int i = 0; i < eventBtnList.Count; i++) {
				eventBtnList[i].CheckState();
			}
		}
	}

	// 检测当前显示是不是本
	private void CheckCurrentWeek () {
		if (MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent() != null) {
			if (day == MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent().day) {
				
			}else {
				
			}
		}else {
			
		}
	}

	// add
	public YKQUiCalendarEventBtn AddEvent (YKQDataCalendarWeek.CalendarEvent _data) {
		// An ID of 0 or no time-slot markers yields null and no button.
		if (_data.ID != 0 && timePosList != null) {
			GameObject obj = null;
			Vector3 pos = GetTimePos (_data.startTime);
			// Only durations 1, 2 and 4 have prefabs; any other duration, or a missing prefab,
			// leaves obj null and the method returns null.
			if (_data.duration == 1 && MyGirl.sceneMgr.ykq.resources.eventBtn1 != null) {
				obj = Instantiate (MyGirl.sceneMgr.ykq.resources.eventBtn1, this.transform);
			}else if (_data.duration == 2 && MyGirl.sceneMgr.ykq.resources.eventBtn2 != null) {
				obj = Instantiate (MyGirl.sceneMgr.ykq.resources.eventBtn2, this.transform);
			}else if (_data.duration == 4 && MyGirl.sceneMgr.ykq.resources.eventBtn4 != null) {
				obj = Instantiate (MyGirl.sceneMgr.ykq.resources.eventBtn4, this.transform);
			}
			if (obj != null) {
				obj.transform.localScale = new Vector3(1,1,1);
				YKQUiCalendarEventBtn btn = obj.GetComponent<YKQUiCalendarEventBtn> ();
				// Init must come before SetData: Init hides the overlays and registers the click,
				// then SetData turns on the ones this event needs.
				btn.Init ();
				btn.SetData (_data);
				eventBtnList.Add (btn);
				float height = GetTimeHieght (_data.startTime);
				// Moves the button down by half the height difference between button and slot, so
				// with centred pivots their top edges line up. Example: a button 120 high in a
				// slot 40 high gives pos.y -= 60 - 20, a shift of 40 down.
				pos.y -= btn.btnImg.rectTransform.rect.height / 2 - height / 2;
				obj.transform.localPosition = pos;
				// Short events, duration 1 or 2, that start at slot 8, 13 or 18 also show their
				// line image.
				if (_data.duration == 1 || _data.duration == 2) {
					if (_data.startTime == 8 || _data.startTime == 13 || _data.startTime == 18) {
						btn.ShowLineImg ();
					}
				}
				return btn;
			}
		}
		return null;
	}

	// Del
	public void DelEvent (int _week,int _day,int _startTime) {
		if (eventBtnList != null) {
			for (int i = 0; i < eventBtnList.Count; i++) {
				YKQDataCalendarWeek.CalendarEvent data = eventBtnList [i].GetEventData ();
				// Only the first button matching all three keys is destroyed. The break also stops
				// the loop right after RemoveAt, before the shifted list is read again.
				if (data.week == _week && data.day == _day && data.startTime == _startTime) {
					DestroyImmediate (eventBtnList[i].gameObject);
					eventBtnList.RemoveAt (i);
					break;
				}
			}
		}
	}
	// 删除所有
	public void DelAllEvent(){
		if (eventBtnList != null) {
			for (int i = 0; i < eventBtnList.Count; i++) {
				// Each GameObject is destroyed first, then the list is emptied in one step instead
				// of removing entries inside the loop.
				DestroyImmediate (eventBtnList[i].gameObject);
			}
			eventBtnList.Clear();
		}
	}
		
	// 获取指定脚本对象
	public YKQUiCalendarEventBtn GetEventObj (int _stroyID) {
		if (eventBtnList != null) {
			for (int i = 0; i < eventBtnList.Count; i++) {
				// Matches on ID alone, so if two buttons share an ID the one added earlier is
				// returned.
				if (eventBtnList[i].GetEventData().ID == _stroyID) {
					return eventBtnList [i];
				}
			}
		}
		return null;
	}

	// 获取当前脚本底板显示
	public GameObject GetCurrentImg () {
		if (eventBtnList != null) {
			for (int i = 0; i < eventBtnList.Count; i++) {
				// The current event is read from the calendar data on each pass; when there is
				// none, every pass falls through and null is returned.
				YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent ();
				if (currentEvent != null) {
					if (currentEvent.week == eventBtnList [i].GetEventData().week) {
						if (currentEvent.day == eventBtnList [i].GetEventData().day) {
							if (currentEvent.startTime == eventBtnList [i].GetEventData().startTime) {
								return eventBtnList [i].currentImg.gameObject;
							}
						}
					}
				}
			}
		}
		return null;
	}
	// 获取当前脚本
	public YKQUiCalendarEventBtn GetCurrentEvent () {
		if (eventBtnList != null) {
			for (int i = 0; i < eventBtnList.Count; i++) {
				// Same week, day and startTime match as GetCurrentImg, but returns the button
				// itself rather than its highlight image.
				YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent ();
				if (currentEvent != null) {
					if (currentEvent.week == eventBtnList [i].GetEventData().week) {
						if (currentEvent.day == eventBtnList [i].GetEventData().day) {
							if (currentEvent.startTime == eventBtnList [i].GetEventData().startTime) {
								return eventBtnList [i];
							}
						}
					}
				}
			}
		}
		return null;
	}

	// 获取位置
	private Vector3 GetTimePos(int _startTime){
		Vector3 pos = Vector3.zero;
		if (timePosList != null) {
			for (int i = 0; i < timePosList.Count; i++) {
				if (timePosList [i].startTime == _startTime) {
					return timePosList [i].transform.localPosition;
				}
			}
		}
		// Vector3.zero when no marker has this startTime, which places the button at the column's
		// origin.
		return pos;
	}
	// 获取显示高度
	private float GetTimeHieght(int _startTime){
		if (timePosList != null) {
			for (int i = 0; i < timePosList.Count; i++) {
				if (timePosList [i].startTime == _startTime) {
					return timePosList [i].GetHeight ();
				}
			}
		}
		// 0 when no marker matches or the marker's Image was not cached by Init.
		return 0;
	}
}

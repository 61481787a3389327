/*
 * Coordinates the week view: it owns the day columns and the run button, sends new and deleted
 * events to the column whose day matches, and tracks the one selected event button. Selecting a
 * first button fades out the other columns, slides the matching one to the day-0 column's position
 * and fills the event page. Picking another button only refreshes the page, and picking the same
 * one again deselects it and restores every column. UpdateCalendar shows the run button only for
 * the role's current week, and it starts the calendar's current event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/* 日历 周 */
public class YKQUiCalendarWeek : MonoBehaviour {

	public Button runBtn;
	public List<YKQUiCalendarDay> dayList;

	/// <summary>
	/// Passed to each column's UnSelect on deselect, so columns slide back in 0.4 s and fade in
	/// over 0.8 s.
	/// </summary>
	private const float FADE_TIME = 1f;

	/// <summary>
	/// Local position of the day-0 column, captured in Init, that the selected column slides to; it
	/// stays at the origin if no column has day 0.
	/// </summary>
	private Vector3 daySelectPos = Vector3.zero;

	/// <summary>
	/// Null while nothing is selected; DayEventBtnSelect keeps at most one button selected.
	/// </summary>
	private YKQUiCalendarEventBtn selectBtn;

	/* -------------------------------- base -------------------------------- */

	// 初始化
	public void Init () {
		runBtn.onClick.AddListener (RunBtnClick);
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				dayList [i].Init ();
				if (dayList [i].day == 0) {
					daySelectPos = dayList [i].transform.localPosition;
				}
			}
		}
	}

	// 更新显示
	public void UpdateUi () {
	
	}

	// 打开
	public void Open() {
		runBtn.gameObject.SetActive (true);
	}

	// 关闭
	public void Close() {
		runBtn.gameObject.SetActive (true);
		if (selectBtn != null) {
			selectBtn.UnSelect ();
		}
		selectBtn = null;
		DayEventBtnUnSelect ();
	}

	/* -------------------------------- action -------------------------------- */

	// day事件按钮选中
	public void DayEventBtnSelect (YKQUiCalendarEventBtn _btn,bool _isFade = true) {
		// While the event page reports it cannot fade, clicks are ignored and the selection stays
		// as it is.
		if (MyGirl.sceneMgr.ykq.ui.calendar.eventPage.IsCanFade ()) {
			// Three cases: nothing selected gives a first selection with layout change; a
			// different button swaps the highlight and refreshes the page; the same button
			// deselects it and restores the layout.
			if (selectBtn == null) {
				selectBtn = _btn;
				selectBtn.Select ();
				DayEventBtnSelectFirst (_isFade);
			} else if (selectBtn != _btn) {
				selectBtn.UnSelect ();
				selectBtn = _btn;
				selectBtn.Select ();
				DayEventBtnSelect ();
			} else {
				selectBtn.UnSelect ();
				selectBtn = null;
				DayEventBtnUnSelect ();
			}
		}
	}

	// 第一次实现功能
	private void DayEventBtnSelectFirst (bool _isFade = true) {
		YKQDataCalendarWeek.CalendarEvent data = selectBtn.GetEventData ();
		// With _isFade false the columns stay in place and the page is not faded in, but its
		// contents are still filled and the run button is still hidden.
		if (dayList != null && _isFade) {
			for (int i = 0; i < dayList.Count; i++) {
				if (dayList [i].day != data.day) {
					dayList [i].FadeOut (0.8f);
				} else {
					// The chosen day's column slides to daySelectPos in 0.4 s while the other
					// columns fade out over 0.8 s.
					dayList [i].Select (daySelectPos, 0.4f);
				}
			}
		}
		runBtn.gameObject.SetActive (false);
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.ClearSelect ();
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateList();
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.Clear ();
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.SetData (data.ID,true);
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.finishDesc.SetData (data.ID);
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.CheckSelectBtnState (selectBtn.GetEventData().state);
		if (_isFade) {
			MyGirl.sceneMgr.ykq.ui.calendar.eventPage.FadeIn (0.6f);	
		}
	}
	// 日历界面事件选中执行
	private void DayEventBtnSelect () {
		// Same page refresh as a first selection, with no column movement or fade, because the
		// layout is already in its selected state.
		YKQDataCalendarWeek.CalendarEvent data = selectBtn.GetEventData ();
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.ClearSelect ();
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateList();
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.Clear ();
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.SetData (data.ID,true);
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.finishDesc.SetData (data.ID);
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.CheckSelectBtnState (selectBtn.GetEventData().state);
	}
	// 日历界面事件设置空的时候需要执行
	private void DayEventBtnUnSelect () {
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				dayList [i].UnSelect (FADE_TIME);
			}	
		}
		runBtn.gameObject.SetActive (true);
		// The page fades out in 0.3 s, faster than the columns come back.
		MyGirl.sceneMgr.ykq.ui.calendar.eventPage.FadeOut (0.3f);
	}

	// 获取选中的event btn
	public YKQUiCalendarEventBtn GetSelectEventBtn () {
		return selectBtn;
	}

	// 更新日历
	public void UpdateCalendar (YKQDataCalendarWeek _week ) {
		// Buttons are added beside any already present; DelAllEvent is what clears them.
		if (_week != null && _week.eventList != null) {
			for (int i = 0; i < _week.eventList.Count; i++) {
				AddEvent (_week.eventList [i]);
			}
		}
		if (_week.week == MyGirl.sceneMgr.ykq.data.role.week) {
			runBtn.gameObject.SetActive (true);
		} else {
			runBtn.gameObject.SetActive (false);
		}
	}

	// add event
	private YKQUiCalendarEventBtn AddEvent (YKQDataCalendarWeek.CalendarEvent _event) {
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				// An event whose day matches no column is dropped and null is returned.
				if (dayList [i].day == _event.day) {
					return dayList [i].AddEvent (_event);
				}
			}	
		}
		return null;
	}

	// check
	public void CheckState () {
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				dayList [i].CheckState ();
			}	
		}
	}

	// 删除当前周的事件
	public void DelCurrentWeekEvent (int _day,int _startTime) {
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				if (dayList [i].day == _day) {
					// Uses the role's current week as the week key, so only buttons of that week
					// can match.
					dayList [i].DelEvent (MyGirl.sceneMgr.ykq.data.role.week, _day, _startTime);
					break;
				}
			}	
		}
	}

	// 添加当前周的事件
	public void AddCurrentWeekEvent (YKQDataCalendarWeek.CalendarEvent _event,bool _isSelectEvent) {
		if (_event.week == MyGirl.sceneMgr.ykq.data.role.week) {
			if (_isSelectEvent) {
				// Passes false so the new button's details fill the page without the column slide
				// or fade-in.
				DayEventBtnSelect (AddEvent (_event), false);
			} else {
				AddEvent (_event);
			}
		}
	}

	// 删除所有
	public void DelAllEvent () {
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				dayList [i].DelAllEvent ();
			}
		}
	}

	// 获取当前事件脚本对象
	public YKQUiCalendarEventBtn GetCurrentEvent () {
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				// Columns are searched in dayList order and the first match is returned.
				YKQUiCalendarEventBtn btn = dayList [i].GetCurrentEvent ();
				if (btn != null) {
					return btn;
				}
			}
		}
		return null;
	}

	// 根据故事ID获取指定脚本对象
	public YKQUiCalendarEventBtn GetEventObj (int _stroyID) {
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				YKQUiCalendarEventBtn btn = dayList [i].GetEventObj (_stroyID);
				if (btn != null) {
					return btn;
				}
			}	
		}
		return null;
	}

	// 获取当前底板显示
	public GameObject GetCurrentImg () {
		if (dayList != null) {
			for (int i = 0; i < dayList.Count; i++) {
				GameObject obj = dayList [i].GetCurrentImg ();
				if (obj != null) {
					return obj;
				}
			}
		}
		return null;
	}

	// 执行按钮点击
	private void RunBtnClick () {
		MyGirl.sound.PlayBtnSound();
		YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent ();
		// Runs the event that the calendar data marks as current, not the selected button.
		MyGirl.commandMgr.ykq.EventRun (currentEvent.eventID,currentEvent.day,currentEvent.startTime);
	}
}

/*
 * Root of the calendar screen. It owns the girl and player info bars, the week grid, the event
 * page, the week selector and the shortage tip, and passes its lifecycle calls on to them. Open
 * refreshes the week views and turns off the index screen's button effects. Close hides the tips,
 * rechecks the live data and guide, and turns those effects back on, so the two bracket each
 * visit.
 */
using UnityEngine;
using DG.Tweening;

/* 日历界面 */
public class YKQUiCalendar : MonoBehaviour {

	public YKQUiCalendarGirlInfo girlInfo;
	public YKQUiCalendarMyInfo myInfo;
	public YKQUiCalendarWeek week;
	public YKQUiEventPage eventPage;
	public YKQUiCalendarSelectWeek selectWeek;

	public YKQUiCalendarTip tip;

	/* -------------------------------- base -------------------------------- */

	// 初始化UI
	public void Init () {
		girlInfo.Init ();
		myInfo.Init ();
		week.Init ();
		eventPage.Init ();
		selectWeek.Init ();
		tip.Init ();
		// Init ends hidden, so the screen appears only after Show or Open.
		Hide ();
	}

	// 显示自己
	public void Show () {
		// Show points the shared prize tip and wait mask at this panel and clears them but, unlike
		// Open, does not reload the week data.
		MyGirl.sceneMgr.ykq.ui.prizeTip.SetData (this.transform, 0);
		MyGirl.sceneMgr.ykq.ui.prizeTip.Clear ();
		MyGirl.sceneMgr.waitMask.SetData (this.transform, 0);
		MyGirl.sceneMgr.waitMask.Clear ();
		eventPage.Hide ();
		tip.Hide ();
		gameObject.SetActive (true);
	}
	// 隐藏自己
	public void Hide () {
		gameObject.SetActive (false);
	}

	// 刷新界面
	public void Open () {
		MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect ();
		MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect ();

		MyGirl.sceneMgr.ykq.ui.prizeTip.SetData (this.transform, 0);
		MyGirl.sceneMgr.ykq.ui.prizeTip.Clear ();
		week.Open ();
		selectWeek.Open();
		tip.Hide ();
		gameObject.SetActive (true);
		MyGirl.sceneMgr.ykq.ui.guide.CheckGuide ();
	}

	// 关闭刷新
	public void Close () {
		myInfo.CloseRefreshTimeTip ();
		week.Close();
		tip.Hide ();
		gameObject.SetActive (false);
		MyGirl.sceneMgr.ykq.ui.live.CheckData ();
		MyGirl.sceneMgr.ykq.ui.guide.CheckGuide ();
		MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect (true);
		MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect (true);
	}

	/* -------------------------------- ui -------------------------------- */

	// 强制刷新全部日历
	public void UpdateUi () {
		girlInfo.UpdateUi ();
		myInfo.UpdateUi ();
		week.UpdateUi ();
		eventPage.UpdateUi ();
	}

	// 更新日历 周
	public void UpdateCalendarAll () {
		// The week grid is updated only when the week and its event list are both loaded;
		// otherwise it keeps what it last showed.
		YKQDataCalendarWeek data = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentWeek ();
		if (data != null && data.eventList != null) {
			week.UpdateCalendar (data);
		}
	}

	// 更新日历 周
	public void UpdateCalendarAll (int _week) {
		YKQDataCalendarWeek data = MyGirl.sceneMgr.ykq.data.calendar.GetWeek (_week);
		if (data != null && data.eventList != null) {
			week.UpdateCalendar (data);
		}
	}
}

/*
 * Renders one scheduled event as a clickable calendar block. Init resets the overlays and
 * registers the click handler. SetData stores the event and calls UpdateUi, which reads the
 * event's config entry by ID to pick the title, background sprite, type icon and markers, and then
 * calls CheckState. CheckState lights the current-event highlight and refreshes the stored state
 * from the calendar data, while clicks are passed to the week view, which drives Select and
 * UnSelect.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/* 事件按钮 */
public class YKQUiCalendarEventBtn : MonoBehaviour {

	public Image btnImg;
	public Text nameText;
	public Text nameTextWhite;
	public Image typeImg;
	public Image mainImg;
	public Image selectImg;
	public Image videoImg;
	public Image lockImg;
	public Image currentImg;
	public Image lineImg;

	public Button btn;

	public Sprite bgEventSprite;
	public Sprite normalEventSprite;
	public Sprite foodEventSprite;
	public Sprite jobEventTypeSprite;
	public Sprite loveEventTypeSprite;
	public Sprite lifeEventTypeSprite;

	/// <summary>
	/// Set by SetData; its week, day and startTime are the key used for highlighting, deletion and
	/// state refresh.
	/// </summary>
	private YKQDataCalendarWeek.CalendarEvent eventData;

	/* -------------------------------- base -------------------------------- */

	// 初始化
	public void Init () {
		nameText.text = string.Empty;
		nameTextWhite.text = string.Empty;
		nameText.gameObject.SetActive (false);
		nameTextWhite.gameObject.SetActive (false);
		mainImg.gameObject.SetActive (false);
		selectImg.gameObject.SetActive (false);
		videoImg.gameObject.SetActive (false);
		lockImg.gameObject.SetActive (false);
		currentImg.gameObject.SetActive (false);
		lineImg.gameObject.SetActive (false);
		// Each call adds another listener, so Init is meant to run once per button; a second call
		// would make one press run Click twice.
		btn.onClick.AddListener (Click);
	}

	// 更新界面
	public void UpdateUi () {
		ConfigDefYKQ.YKQAffairInfo info = MyGirl.configMgr.ykq.GetEventInfo (eventData.ID);
		// With no config entry for this ID the button keeps the blank state left by Init, and
		// CheckState is not run.
		if (info != null) {
			nameText.text = info.tile;
			nameTextWhite.text = info.tile;
			if (info.type == YKQDataEvenDef.TYPE_MAIN) {
				mainImg.gameObject.SetActive (true);
			}
			// The lock shows only when isremove is 0 and the event is neither a background event
			// nor main-type. Example: isremove 0, isbg 0 and a job type shows the lock.
			if (info.isremove == 0) {
				if (info.isbg == 1 || info.type == YKQDataEvenDef.TYPE_MAIN) {
					lockImg.gameObject.SetActive (false);
				}else {
					lockImg.gameObject.SetActive (true);
				}
			}else {
				lockImg.gameObject.SetActive (false);
			}
			if (info.isvideo == 1) {
				videoImg.gameObject.SetActive (true);
			}
			// Main and love events share the love icon; a type with no icon hides typeImg.
			if (info.type == YKQDataEvenDef.TYPE_MAIN || info.type == YKQDataEvenDef.TYPE_LOVE) {
				typeImg.sprite = loveEventTypeSprite;
			}else if (info.type == YKQDataEvenDef.TYPE_JOB) {
				typeImg.sprite = jobEventTypeSprite;
			}else if (info.type == YKQDataEvenDef.TYPE_LIFE) {
				typeImg.sprite = lifeEventTypeSprite;
			}else {
				typeImg.gameObject.SetActive (false);
			}
			// Meal types take priority over isbg: a breakfast entry with isbg 1 still gets the
			// food sprite and nameText rather than nameTextWhite.
			if (info.type == YKQDataEvenDef.TYPE_BREAKFAST || info.type == YKQDataEvenDef.TYPE_LUNCH || info.type == YKQDataEvenDef.TYPE_DINNER) {
				btnImg.sprite = foodEventSprite;
				nameText.gameObject.SetActive (true);
				nameTextWhite.gameObject.SetActive (false);
			}else if(info.isbg == 1){
				btnImg.sprite = bgEventSprite;
				nameText.gameObject.SetActive (false);
				nameTextWhite.gameObject.SetActive (true);
			}else {
				btnImg.sprite = normalEventSprite;
				nameText.gameObject.SetActive (true);
				nameTextWhite.gameObject.SetActive (false);
			}
			CheckState ();
		}
	}

	// 更新状态
	public void CheckState () {
		YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent ();
		// All three keys must match; the event ID is not compared here.
		if (currentEvent != null && currentEvent.week == eventData.week && currentEvent.day == eventData.day && currentEvent.startTime == eventData.startTime) {
			currentImg.gameObject.SetActive (true);
		}else {
			currentImg.gameObject.SetActive (false);
		}
		YKQDataCalendarWeek.CalendarEvent _data = MyGirl.sceneMgr.ykq.data.calendar.GetCalendarEvent (eventData.week,eventData.day,eventData.startTime,eventData.ID);
		// The lookup result is used only when its ID equals this button's, and only its state is
		// copied back; the other fields set by SetData stay.
		if (_data.ID == eventData.ID) {
			eventData.state = _data.state;
		}
	}

	/* -------------------------------- click -------------------------------- */

	// 按钮点击
	private void Click () {
		MyGirl.sound.PlayBtnSound();
		// Passes true so a first selection fades the event page in. The week view decides whether
		// this press selects, switches or deselects.
		MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect (this,true);
	}

	/* -------------------------------- action -------------------------------- */

	// 设置数据
	public void SetData (YKQDataCalendarWeek.CalendarEvent _eventData) {
		eventData = _eventData;
		UpdateUi ();
	}

	// 渐淡
	public void FadeOut (float _time) {
		// Hidden overlays are faded as well, so they have the same alpha when they are turned on
		// later.
		btnImg.DOFade (0, _time);
		nameText.DOFade (0, _time);
		nameTextWhite.DOFade (0, _time);
		typeImg.DOFade (0, _time);
		mainImg.DOFade (0, _time);
		selectImg.DOFade (0, _time);
		videoImg.DOFade (0, _time);
		lockImg.DOFade (0, _time);
		currentImg.DOFade (0, _time);
		lineImg.DOFade (0, _time);
	}
	// 渐现
	public void FadeIn (float _time) {
		btnImg.DOFade (1, _time);
		nameText.DOFade (1, _time);
		nameTextWhite.DOFade (1, _time);
		typeImg.DOFade (1, _time);
		mainImg.DOFade (1, _time);
		selectImg.DOFade (1, _time);
		videoImg.DOFade (1, _time);
		lockImg.DOFade (1, _time);
		currentImg.DOFade (1, _time);
		lineImg.DOFade (1, _time);
	}
		
	// 显示线
	public void ShowLineImg () {
		lineImg.gameObject.SetActive (true);
	}

	// 选择自己
	public void Select () {
		selectImg.gameObject.SetActive (true);
	}
	// 非选择自己
	public void UnSelect () {
		selectImg.gameObject.SetActive (false);
	}

	/* -------------------------------- logic -------------------------------- */

	// 获取数据
	public YKQDataCalendarWeek.CalendarEvent GetEventData () {
		return eventData;
	}
}

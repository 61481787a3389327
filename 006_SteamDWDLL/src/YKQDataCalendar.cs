/*
 * Stores the schedule week by week and tracks one selected time slot. SaveCalendar adds a week's
 * events at most once per week number. AddCurrentWeekCalendar, DelCurrentWeekCalendar and
 * SaveCurrentEventState act only on the week equal to role.week in the scene data.
 * SaveCurrentEvent records a week, day and start time, and CheckCurrentEvent then looks up the
 * event ID in that slot. Events are structs inside each week's list, so changing one means copying
 * it out, editing it and writing it back.
 */
using System.Collections.Generic;
using GameDWDLL;

public class YKQDataCalendar
{
	/// <summary>
	/// Null until the first SaveCurrentEvent, so GetCurrentEvent can return null before then.
	/// </summary>
	private YKQDataCalendarCurrentEvent currentEvent;

	private List<YKQDataCalendarWeek> weekList = new List<YKQDataCalendarWeek>();

	public YKQDataCalendar()
	{
	}

	public void Init()
	{
	}

	public void Clear()
	{
		// Empties the week list but leaves currentEvent unchanged.
		this.weekList.Clear();
	}

	/// <summary>
	/// When _isReset is 1, all weeks are dropped first. Otherwise, a week number already stored
	/// keeps its old events and the new info is ignored: saving week 3 twice without a reset keeps
	/// the first save.
	/// </summary>
	public void SaveCalendar(int _week, ScheduleInfo[] _info, int _isReset)
	{
		if (_isReset == 1)
		{
			this.weekList.Clear();
		}
		if (!this.IsSaveWeek(_week))
		{
			YKQDataCalendarWeek ykqdataCalendarWeek = new YKQDataCalendarWeek();
			ykqdataCalendarWeek.week = _week;
			ykqdataCalendarWeek.eventList = new List<YKQDataCalendarWeek.CalendarEvent>();
			if (_info != null)
			{
				for (int i = 0; i < _info.Length; i++)
				{
					YKQDataCalendarWeek.CalendarEvent item;
					item = default(YKQDataCalendarWeek.CalendarEvent);
					item.week = ykqdataCalendarWeek.week;
					item.ID = _info[i].id;
					item.day = _info[i].indexday;
					item.startTime = _info[i].indextime;
					item.duration = _info[i].continuetime;
					item.state = _info[i].type;
					ykqdataCalendarWeek.eventList.Add(item);
				}
			}
			this.weekList.Add(ykqdataCalendarWeek);
		}
	}

	/// <summary>
	/// Removes only the first event in the current week with that day and start time. If the
	/// current week is not stored or no event matches, nothing changes.
	/// </summary>
	public void DelCurrentWeekCalendar(int _day, int _startTime)
	{
		if (this.weekList != null)
		{
			for (int i = 0; i < this.weekList.Count; i++)
			{
				if (this.weekList[i].week == MyGirl.sceneMgr.ykq.data.role.week)
				{
					for (int j = 0; j < this.weekList[i].eventList.Count; j++)
					{
						if (this.weekList[i].eventList[j].day == _day)
						{
							if (this.weekList[i].eventList[j].startTime == _startTime)
							{
								this.weekList[i].eventList.RemoveAt(j);
								return;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends the event to the current week and returns a copy of it. If the current week is not
	/// stored, nothing is added and a zeroed event is returned, which looks the same as an event
	/// whose fields are all 0.
	/// </summary>
	public YKQDataCalendarWeek.CalendarEvent AddCurrentWeekCalendar(ScheduleInfo _info)
	{
		if (this.weekList != null)
		{
			for (int i = 0; i < this.weekList.Count; i++)
			{
				if (this.weekList[i].week == MyGirl.sceneMgr.ykq.data.role.week)
				{
					YKQDataCalendarWeek.CalendarEvent calendarEvent;
					calendarEvent = default(YKQDataCalendarWeek.CalendarEvent);
					calendarEvent.week = this.weekList[i].week;
					calendarEvent.ID = _info.id;
					calendarEvent.day = _info.indexday;
					calendarEvent.startTime = _info.indextime;
					calendarEvent.duration = _info.continuetime;
					calendarEvent.state = _info.type;
					this.weekList[i].eventList.Add(calendarEvent);
					return calendarEvent;
				}
			}
		}
		return default(YKQDataCalendarWeek.CalendarEvent);
	}

	public YKQDataCalendarWeek GetWeek(int _week)
	{
		if (this.weekList != null)
		{
			for (int i = 0; i < this.weekList.Count; i++)
			{
				if (this.weekList[i].week == _week)
				{
					return this.weekList[i];
				}
			}
		}
		return null;
	}

	public YKQDataCalendarWeek GetCurrentWeek()
	{
		if (this.weekList != null)
		{
			for (int i = 0; i < this.weekList.Count; i++)
			{
				if (this.weekList[i].week == MyGirl.sceneMgr.ykq.data.role.week)
				{
					return this.weekList[i];
				}
			}
		}
		return null;
	}

	public YKQDataCalendarCurrentEvent GetCurrentEvent()
	{
		return this.currentEvent;
	}

	/// <summary>
	/// eventID is reset to 0 before the lookup, so it stays 0 when no event occupies the slot.
	/// </summary>
	public void SaveCurrentEvent(int _week, int _day, int _startTime)
	{
		if (this.currentEvent == null)
		{
			this.currentEvent = new YKQDataCalendarCurrentEvent();
		}
		this.currentEvent.week = _week;
		this.currentEvent.day = _day;
		this.currentEvent.startTime = _startTime;
		this.currentEvent.eventID = 0;
		this.CheckCurrentEvent();
	}

	/// <summary>
	/// Reads the fields of currentEvent, so SaveCurrentEvent has to have created it first. The
	/// first event matching the day and start time supplies the ID.
	/// </summary>
	public void CheckCurrentEvent()
	{
		if (this.weekList != null)
		{
			for (int i = 0; i < this.weekList.Count; i++)
			{
				if (this.weekList[i].week == this.currentEvent.week)
				{
					for (int j = 0; j < this.weekList[i].eventList.Count; j++)
					{
						if (this.weekList[i].eventList[j].day == this.currentEvent.day)
						{
							if (this.weekList[i].eventList[j].startTime == this.currentEvent.startTime)
							{
								this.currentEvent.eventID = this.weekList[i].eventList[j].ID;
								break;
							}
						}
					}
					// The search stops after the first week with a matching number, whether or not
					// a slot matched.
					break;
				}
			}
		}
	}

	/// <summary>
	/// Changes only the state of the current week's first event that matches the ID, day and start
	/// time. A null argument, a missing week or no match changes nothing.
	/// </summary>
	public void SaveCurrentEventState(ScheduleInfo _data)
	{
		if (_data != null)
		{
			if (this.weekList != null)
			{
				for (int i = 0; i < this.weekList.Count; i++)
				{
					if (this.weekList[i].week == MyGirl.sceneMgr.ykq.data.role.week)
					{
						for (int j = 0; j < this.weekList[i].eventList.Count; j++)
						{
							if (this.weekList[i].eventList[j].ID == _data.id)
							{
								if (this.weekList[i].eventList[j].day == _data.indexday)
								{
									if (this.weekList[i].eventList[j].startTime == _data.indextime)
									{
										// The list indexer returns a copy of the struct, so the
										// edited copy must be assigned back, or the new state
										// would be lost.
										YKQDataCalendarWeek.CalendarEvent value = this.weekList[i].eventList[j];
										value.state = _data.type;
										this.weekList[i].eventList[j] = value;
										break;
									}
								}
							}
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// All four keys must match. When none does, a zeroed event with ID 0 is returned.
	/// </summary>
	public YKQDataCalendarWeek.CalendarEvent GetCalendarEvent(int _week, int _day, int _startTime, int _eventID)
	{
		if (this.weekList != null)
		{
			for (int i = 0; i < this.weekList.Count; i++)
			{
				if (this.weekList[i].week == _week)
				{
					for (int j = 0; j < this.weekList[i].eventList.Count; j++)
					{
						if (this.weekList[i].eventList[j].ID == _eventID)
						{
							if (this.weekList[i].eventList[j].day == _day)
							{
								if (this.weekList[i].eventList[j].startTime == _startTime)
								{
									return this.weekList[i].eventList[j];
								}
							}
						}
					}
				}
			}
		}
		return default(YKQDataCalendarWeek.CalendarEvent);
	}

	/// <summary>
	/// Scans the weeks for the number and reports whether it is already stored.
	/// </summary>
	private bool IsSaveWeek(int _week)
	{
		for (int i = 0; i < this.weekList.Count; i++)
		{
			if (this.weekList[i].week == _week)
			{
				return true;
			}
		}
		return false;
	}
}

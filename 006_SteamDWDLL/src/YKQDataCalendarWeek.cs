/*
 * Holds one week's schedule: the week number and its list of events. Each event is a value type
 * that also carries its own copy of the week number.
 */
using System.Collections.Generic;

public class YKQDataCalendarWeek
{
	public int week;

	public List<YKQDataCalendarWeek.CalendarEvent> eventList;

	public YKQDataCalendarWeek()
	{
	}

	/// <summary>
	/// A struct, so reading it from a list yields a copy; an update has to be written back into the
	/// list.
	/// </summary>
	public struct CalendarEvent
	{
		public int week;

		public int ID;

		public int day;

		public int startTime;

		public int state;

		public int duration;
	}
}

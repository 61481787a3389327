/// <summary>
/// The week, day and start time of the selected slot, plus the event ID found there, which is 0
/// when none.
/// </summary>
public class YKQDataCalendarCurrentEvent
{
	public int week;

	public int day;

	public int startTime;

	public int eventID;

	public YKQDataCalendarCurrentEvent()
	{
	}
}

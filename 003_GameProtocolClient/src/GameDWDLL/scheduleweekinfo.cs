/*
 * Plain data holders. A week holds its own index and state, an int array listlimit and an array of
 * ScheduleInfo entries, each placed by indexday and indextime. ListId only wraps an int array.
 * Nothing here checks that entries are unique per day and time, or sorted.
 */
namespace GameDWDLL
{
		public class ScheduleWeekInfo {
				public int indexweek;
				public int mainid;
				public int state;
				public int[] listlimit;
				public ScheduleInfo[] ScheduleList;
		}

		public class ListId
		{
			public int[] list;
		}

		public class ScheduleInfo {
				public int indexday;
				public int indextime;
				/// <summary>
				/// state and continuetime are sbytes, so they hold only -128..127, unlike the int
				/// fields around them.
				/// </summary>
				public sbyte state;
				public int id;
				public int storyid;
				public int scenetype;
				public int type;
				public sbyte continuetime;
				/// <summary>
				/// reward is a raw string, not a Reward object.
				/// </summary>
				public string reward;
		}
}

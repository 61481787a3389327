/*
 * Plain data holders in three shapes. Each list class only wraps an array of its entry type, so
 * any entry count, including none or a null array, passes through as given.
 */
namespace GameDWDLL
{
		public class EventList {
				public EventInfo[] eventList;
		}

		public class BuyItemList
		{
			/// <summary>
			/// The field name butitemList is used as it stands, so any reference to it must match
			/// this exact spelling.
			/// </summary>
			public BuyItemInfo[] butitemList;
		}
		
		public class BuyItemInfo
		{
			public int itemid;
			public int itemcount;
		}

		public class EventInfo {
				public int storyid;
				/// <summary>
				/// Despite its name, this field is a single int, not an array.
				/// </summary>
				public int eventlist;
		}
}

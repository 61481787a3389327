/*
 * Plain data holders for four shapes. Each list class only wraps an array of one entry type and
 * checks nothing, so the array may be null or empty and holds duplicates as given.
 */
namespace GameDWDLL
{
		public class PlayerBillActivityList {
				public PlayerBillActivity[] playeractivitylist;
		}

		/// <summary>
		/// Unlike the task shapes, this entry has id instead of taskid and adds finishvalue and
		/// state; value and finishvalue are strings, while target is an int.
		/// </summary>
		public class PlayerBillActivity {
				public int id;
				public int group;
				public int type;
				public string value;
				public string finishvalue;
				public int target;
                public string reward;
				public int state;
				public string imageurl;
				public long start;
				public long end;
				public int idx;
				public int titleid;
		}

		/// <summary>
		/// Same element shape as BillActivityTask2 plus idx and titleid; start and end are longs,
		/// unlike the int fields.
		/// </summary>
		public class BillActivityTaskList {
				public BillActivityTask[] tasklist;
		}

		public class BillActivityTask {
				public int taskid;
				public int group;
				public int type;
				public string value;
				public int target;
				public long start;
				public string imageurl;
				public long end;
				public string reward;
				public int idx;
				public int titleid;
		}

		/// <summary>
		/// Identical to BillActivityTask except that it has no idx or titleid, so data carried in
		/// those two fields has no place here.
		/// </summary>
		public class BillActivityTask2 {
				public int taskid;
				public int group;
				public int type;
				public string value;
				public int target;
				public long start;
				public string imageurl;
				public long end;
				public string reward;
		}
}

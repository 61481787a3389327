/*
 * Plain data holders; isread is an sbyte, while the other fields are ints.
 */
namespace GameDWDLL
{
		public class TaskInfoList {
				public TaskInfo[] tasklist;
		}

		public class TaskInfo {
				public int idx;
				public int actionid;
				public int state;
				public sbyte isread;
		}
}

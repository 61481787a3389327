/*
 * Plain data holders. SchemeAffairList and SchemeList both name their array storylist, but one
 * holds SchemeAffairInfo entries (with an int array schemeidlist) and the other holds SchemeInfo
 * entries, so the two cannot share code.
 */
namespace GameDWDLL
{
		public class SchemeAffairList {
				public SchemeAffairInfo[] storylist;
		}

		public class SchemeAffairInfo {
				public int affairtype;
				public int index;
				public int[] schemeidlist;
		}

		public class SchemeList {
				public SchemeInfo[] storylist;
		}

		public class SchemeInfo {
				public int id;
				public int storyid;
				public int scenetype;
				public int type;
				/// <summary>
				/// A raw string, the same as ScheduleInfo.reward.
				/// </summary>
				public string reward;
		}
}

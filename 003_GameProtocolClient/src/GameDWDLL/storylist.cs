/*
 * Plain data holders; the array here is named affairList but holds StoryInfo entries.
 */
namespace GameDWDLL
{
		public class StoryList {
				public StoryInfo[] affairList;
		}

		public class StoryInfo {
				public int affairid;
				public int storyid;
				public int[] selectlist;
		}
}

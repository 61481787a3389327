/*
 * Plain data holders. WorkPlanList wraps WorkPlanInfo entries made of seven ints. FinishReward
 * bundles a Reward object, an ItemInfo array and an int array, the same shapes that ItemList and
 * MemoryList carry.
 */
namespace GameDWDLL
{
		public class WorkPlanList {
				public WorkPlanInfo[] workplanlist;
		}

		public class WorkPlanInfo {
				public int idx;
				public int taskid;
				public int state;
				public int needtime;
				public int finishtime;
				public int punishtime;
				public int punishid;
		}


		public class FinishReward {
				public Reward reward;
				public ItemInfo[] itemList;
				public int[] memoryList;
		}
}

/*
 * Plain data holders: an array wrapper around entries made of three integers.
 */
namespace GameDWDLL
{
		public class ItemList {
				public ItemInfo[] itemList;
		}

		public class ItemInfo {
				public int itemtype;
				public int itemid;
				public int itemcount;
		}
}

/*
 * Plain data holders: an array wrapper plus an entry with two ints, two strings and long start and
 * end values.
 */
namespace GameDWDLL
{
		public class BillBoardList {
				public BillBoard[] billList;
		}

		public class BillBoard {
				public int id;
				public int type;
				public string desc;
				public string content;
				public long start;
				public long end;
		}
}

/*
 * Plain data holders: a list wrapper around an array of entries, each with three integer fields.
 */
namespace GameDWDLL
{
		public class AffairList {
				public AffairInfo[] affairList;
		}

		public class AffairInfo {
				public int affairid;
				public int count;
				public int del;
		}
}

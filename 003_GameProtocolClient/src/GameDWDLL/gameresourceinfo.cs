/*
 * Plain data holders: an array wrapper around entries with idx, name, type and ver fields.
 */
namespace GameDWDLL
{
		public class GameResourceInfoList {
				public GameResourceInfo[] resourceslist;
		}

		public class GameResourceInfo {
				public int idx;
				public string name;
				public int type;
				public int ver;
		}
}

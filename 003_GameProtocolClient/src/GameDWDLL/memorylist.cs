/*
 * Plain data holder wrapping a bare int array, with no entry type of its own.
 */
namespace GameDWDLL
{
		public class MemoryList {
				public int[] memoryList;
		}
}

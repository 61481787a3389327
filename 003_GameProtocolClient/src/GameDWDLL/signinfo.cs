/*
 * Plain data holder made of two integers, week and day.
 */
namespace GameDWDLL
{
		public class SignInfo {
				public int week;
				public int day;
		}
}

/*
 * Plain data holder grouping three integers, week, day and time, with no behaviour.
 */
using SteamDWDLL;
using GameProtocolClient;

namespace GameDWDLL
{
		public class ScheduleProceed {
				public int week;
				public int day;
				public int time;
		}
}

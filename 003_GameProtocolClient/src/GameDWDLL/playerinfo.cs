/*
 * Plain data holder with public fields and no logic. Several values come in current and maximum
 * pairs, such as heart/heartmax, health/healthmax, theart/theartmax, hot/hotmax and
 * power/powermax. Nothing here keeps a current value at or below its maximum, so any check of that
 * kind must happen where the fields are read.
 */
namespace GameDWDLL
{
		public class PlayerInfo {
				public int accountid;
				public int playerid;
				public string name;
				public int ending;
				public int videounlock;
				public int fastunlock;
				public int guideStep;
				public int week;
				public int day;
				public int crystal;
				public int mainsceneid;
				public int videoid;
				public int firstcharge;
				public int mainid;
				public int money;
				public int heart;
				public int health;
				public int heartmax;
				public int healthmax;
				public int talent;
				public int charm;
				public int theart;
				public int theartmax;
				public int favor;
				public int hot;
				public int hotmax;
				public int storypoint;
				public int power;
				public int powermax;
				/// <summary>
				/// The only long field in this class; every other scalar is an int.
				/// </summary>
				public long recover;
				/// <summary>
				/// Holds any number of ints, or none, or null; no order or uniqueness is kept.
				/// </summary>
				public int[] cdklist;
				public int linkwx;
				public int linkphone;	
		}

}

/*
 * Plain data holder with two int ids, two strings and a signed byte, with no logic.
 */
namespace GameDWDLL
{
		public class LoginInfo {
				public int accountId;
				public int playerId;
				public string account;
				public string chargeList;
				public sbyte firstChangeType;
		}
}

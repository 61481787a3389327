/*
 * Holds the account and player ids, the account string, a charge list kept as one string, and a
 * signed-byte firstChangeType value.
 */
using System;

namespace TalsaTo
{
	public class LoginInfo
	{
        public Int32 accountId;
        public Int32 playerId;
        public string account;
		public string chargeList;
        public SByte firstChangeType;
    }
}

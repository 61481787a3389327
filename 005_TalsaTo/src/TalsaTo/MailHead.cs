/*
 * Mail summary with sender id and name, title, time and status, where attachments are an ItemInfo
 * array rather than the string used in MailBaseMapping.
 */
using System;

namespace TalsaTo
{
	//邮件信息数据
	public class MailHead
	{
		public Int32 mailId;
        public SByte mailType;
        public Int32 fromUserId;
        public string fromUser;
		public string title;
		public Int64 time;
		public SByte status;
        public ItemInfo[] itemList;
    }
}

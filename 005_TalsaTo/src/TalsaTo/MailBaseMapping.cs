/*
 * One mail record with sender and recipient ids, title, content, an attachment kept as a string,
 * an Int64 time, and signed-byte status and mailType.
 */
using System;

namespace TalsaTo
{
	//邮件信息数据
	public class MailBaseMapping
	{
		public Int32 id;
		public string title;
		public string content;
		public string attachment;
		public Int32 mailFrom;
		public Int32 mailTo;
		public Int64 time;
		public SByte status;
        public SByte mailType;
    }
}

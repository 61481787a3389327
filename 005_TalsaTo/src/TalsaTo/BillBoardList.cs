/*
 * Holds a list of notices, each with an id, a type, two text fields and an Int64 start and end.
 */
using System;

namespace TalsaTo
{
	//系统公告//
	public class BillBoardList
	{
		public BillBoard[] billList;
	}

	//系统公告
	public class BillBoard
	{
		public Int32 id;
		public Int32 type;
		public string desc;
		public string content;
		public Int64 start;
		public Int64 end;
    }
}

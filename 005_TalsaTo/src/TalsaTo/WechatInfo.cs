/*
 * WechatInfoList wraps an array of WechatInfo, each holding a playerid, a storyid and an affairid.
 */
using System;

namespace TalsaTo
{
	//消息数据//
	public class WechatInfoList
	{
		public WechatInfo[] wechatInfo;
	}
	//消息数据//
	public class WechatInfo
	{
		public Int32 playerid;
		public Int32 storyid;
		public Int32 affairid;
	}		
}

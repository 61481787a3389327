/*
 * Holds two Int32 values, week and day; Protocol's comments name this type as the
 * SC_PLAYERSIGNINFO and SC_PLAYERSIGN payload.
 */
using System;

namespace TalsaTo
{
	//签到信息数据//
	public class SignInfo
	{
        public Int32 week;
        public Int32 day;
	}
}

/*
 * Wraps an array of GameResourceInfo entries, and Protocol's comment names this list as the
 * payload of SC_GAMERESOURCE.
 */
using System;

namespace TalsaTo
{
	//资源
	public class GameResourceInfoList
	{
		public GameResourceInfo[] resourceslist;
	}

	public class GameResourceInfo
	{
		public Int32 idx;
		public string name;
		public Int32 type;
		public Int32 ver;
	}
}

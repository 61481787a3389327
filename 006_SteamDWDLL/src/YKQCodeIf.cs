/*
 * Supplies the yes/no conditions that string-code scripts test against the role copy. Init
 * registers four condition names and installs IfFunction as the interpreter's if handler. The
 * handler finds the public method with the same name by reflection, passes it the comma-split
 * arguments, and returns whatever that method leaves in ifResult. The conditions read the same
 * equip and event lists that YKQCodeExpression changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
public class YKQCodeIf
{
	/// <summary>
	/// Answer written by each condition method; it is cleared to false before every dispatch.
	/// </summary>
	private bool ifResult;

	public YKQCodeIf()
	{
	}

	public void Init()
	{
		MyGirl.stringCode.function.Register("HaveItem");
		MyGirl.stringCode.function.Register("HaveSkill");
		MyGirl.stringCode.function.Register("HaveEvent");
		MyGirl.stringCode.function.Register("HaveDoneEvent");
		MyGirl.stringCode.function.ifFunction = new ZL_StringCodeFunction.IfFunction(this.IfFunction);
	}

	private bool IfFunction(string _key, string _par)
	{
		// A key with no matching public method returns false without running anything.
		MethodInfo method = base.GetType().GetMethod(_key);
		if (method != null)
		{
			this.ifResult = false;
			List<string> list = MyGirl.utilString.CutString(_par, ',');
			object[] parameters = new object[]
			{
				list
			};
			method.Invoke(this, parameters);
			return this.ifResult;
		}
		return false;
	}

	/// <summary>
	/// True when some entry with the item ID holds at least the needed count: holding 3 and needing
	/// 2 gives true. A need of 0 still requires an entry for the ID to exist. Bad or missing
	/// arguments give false.
	/// </summary>
	public void HaveItem(List<string> _parList)
	{
		if (_parList != null && _parList.Count >= 2)
		{
			int itemID = 0;
			int needCount = 0;
			if (int.TryParse(_parList[0], out itemID) && int.TryParse(_parList[1], out needCount))
			{
				for (int i = 0; i < MyGirl.sceneMgr.ykq.data.roleCopy.equipList.Count; i++)
				{
					if (MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].ID == itemID && MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count >= needCount)
					{
						this.ifResult = true;
						return;
					}
				}
			}
		}
		this.ifResult = false;
	}

	public void HaveSkill(List<string> _parList)
	{
		this.ifResult = false;
	}

	/// <summary>
	/// True only when a single event entry matches both the story ID and the skip ID; a match on
	/// just one of the two fields does not count.
	/// </summary>
	public void HaveEvent(List<string> _parList)
	{
		if (_parList != null && _parList.Count >= 2)
		{
			int stroyID = 0;
			int skipID = 0;
			if (int.TryParse(_parList[0], out stroyID) && int.TryParse(_parList[1], out skipID))
			{
				for (int i = 0; i < MyGirl.sceneMgr.ykq.data.roleCopy.eventList.Count; i++)
				{
					if (MyGirl.sceneMgr.ykq.data.roleCopy.eventList[i].skipID == skipID && MyGirl.sceneMgr.ykq.data.roleCopy.eventList[i].stroyID == stroyID)
					{
						this.ifResult = true;
						return;
					}
				}
			}
		}
		this.ifResult = false;
	}

	public void HaveDoneEvent(List<string> _parList)
	{
		this.ifResult = false;
	}
}

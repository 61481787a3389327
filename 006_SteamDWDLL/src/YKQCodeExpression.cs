/*
 * Lets string-code scripts change the role copy held in MyGirl.sceneMgr.ykq.data.roleCopy. Init
 * registers six function names and installs ExpressionFunction as the interpreter's expression
 * handler. When a script calls one of those names, the handler finds the public method with the
 * same name by reflection, splits the argument text on commas and invokes the method with that
 * list. The invoked methods edit the role copy's equip, event and video lists, so the scene data
 * must exist before any script runs. The value returned to the script is expressionResult, which
 * is reset to 0 before each call and which none of the methods here change.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
public class YKQCodeExpression
{
	/// <summary>
	/// Value returned to the interpreter after each dispatched call; it is set to 0 just before
	/// every invoke.
	/// </summary>
	private float expressionResult;

	public YKQCodeExpression()
	{
	}

	public void Init()
	{
		MyGirl.stringCode.function.Register("AddRes");
		MyGirl.stringCode.function.Register("AddItem");
		MyGirl.stringCode.function.Register("AddSkill");
		MyGirl.stringCode.function.Register("AddEvent");
		MyGirl.stringCode.function.Register("AddDoneEvent");
		MyGirl.stringCode.function.Register("UseItem");
		// Each name registered above matches a public method below exactly, because
		// ExpressionFunction resolves the key with GetMethod on that same string.
		MyGirl.stringCode.function.expressionFunction = new ZL_StringCodeFunction.ExpressionFunction(this.ExpressionFunction);
	}

	private float ExpressionFunction(string _key, string _par)
	{
		// GetMethod matches the key against public method names as written; a key with no such
		// method gives null, and the call then does nothing and returns 0.
		MethodInfo method = base.GetType().GetMethod(_key);
		if (method != null)
		{
			this.expressionResult = 0f;
			// Each handler reads its numbers from this list by position; AddItem, for example,
			// takes the item ID from element 0 and the count from element 1.
			List<string> list = MyGirl.utilString.CutString(_par, ',');
			object[] parameters = new object[]
			{
				list
			};
			method.Invoke(this, parameters);
			return this.expressionResult;
		}
		return 0f;
	}

	/// <summary>
	/// Subtracts a count from the first role-copy entry with the given item ID and clamps it at
	/// zero, so holding 3 and using 5 gives -2, then 0. The entry stays in the list even at 0, and
	/// an ID that is not held changes nothing.
	/// </summary>
	public void UseItem(List<string> _parList)
	{
		if (_parList != null && _parList.Count >= 2)
		{
			int itemID = 0;
			int useCount = 0;
			// Both arguments must parse as integers; otherwise the call has no effect.
			if (int.TryParse(_parList[0], out itemID) && int.TryParse(_parList[1], out useCount))
			{
				for (int i = 0; i < MyGirl.sceneMgr.ykq.data.roleCopy.equipList.Count; i++)
				{
					if (itemID == MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].ID)
					{
						MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count -= useCount;
						if (MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count < 0)
						{
							MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count = 0;
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds the count to the first entry with the item ID, or appends a new entry when none exists;
	/// holding 5 of item 101 and adding 3 leaves 8.
	/// </summary>
	public void AddItem(List<string> _parList)
	{
		if (_parList != null && _parList.Count >= 2)
		{
			int itemID = 0;
			int addCount = 0;
			if (int.TryParse(_parList[0], out itemID) && int.TryParse(_parList[1], out addCount))
			{
				bool found = false;
				for (int i = 0; i < MyGirl.sceneMgr.ykq.data.roleCopy.equipList.Count; i++)
				{
					if (itemID == MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].ID)
					{
						MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count += addCount;
						found = true;
						break;
					}
				}
				if (!found)
				{
					// A new entry takes its type from the configuration for that ID. The count is
					// stored as parsed, with no check on its sign.
					ConfigDefYKQ.YKQEquip config = MyGirl.configMgr.ykq.GetEquip(itemID);
					YKQDataEquipItem item = new YKQDataEquipItem
					{
						ID = itemID,
						count = addCount,
						type = config.type
					};
					MyGirl.sceneMgr.ykq.data.roleCopy.equipList.Add(item);
				}
			}
		}
	}

	public void AddSkill(List<string> _parList)
	{
		if (_parList != null && _parList.Count >= 1)
		{
			int skillID = 0;
			if (int.TryParse(_parList[0], out skillID))
			{
			}
		}
	}

	/// <summary>
	/// Appends a story/skip pair on every call without looking for an existing pair, so repeated
	/// calls store repeated entries; YKQCodeIf.HaveEvent tests this list.
	/// </summary>
	public void AddEvent(List<string> _parList)
	{
		if (_parList != null && _parList.Count >= 2)
		{
			int stroyID = 0;
			int skipID = 0;
			if (int.TryParse(_parList[0], out stroyID) && int.TryParse(_parList[1], out skipID))
			{
				YKQDataRoleEvent item = new YKQDataRoleEvent
				{
					stroyID = stroyID,
					skipID = skipID
				};
				MyGirl.sceneMgr.ykq.data.roleCopy.eventList.Add(item);
			}
		}
	}

	public void AddDoneEvent(List<string> _parList)
	{
		if (_parList != null && _parList.Count >= 2)
		{
			int eventID = 0;
			if (int.TryParse(_parList[0], out eventID))
			{
			}
		}
	}

	/// <summary>
	/// Appends the parsed video ID to the role copy's video list; repeated IDs are added again.
	/// </summary>
	public void AddRes(List<string> _parList)
	{
		if (_parList != null && _parList.Count >= 1)
		{
			int videoID = 0;
			if (int.TryParse(_parList[0], out videoID))
			{
				MyGirl.sceneMgr.ykq.data.roleCopy.videoList.Add(videoID);
			}
		}
	}
}

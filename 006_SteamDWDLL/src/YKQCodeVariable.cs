/*
 * Exposes nine stats of the role copy as named script variables. Init registers the names and
 * installs GetVariable for reads and SetVariable for writes. Both methods map each name to one int
 * field of MyGirl.sceneMgr.ykq.data.roleCopy: reads widen the int to float, and writes round up to
 * an int. The name "theart" maps to girlHeart, while "heart" maps to myHeart.
 */
using UnityEngine;
public class YKQCodeVariable
{
	public YKQCodeVariable()
	{
	}

	public void Init()
	{
		MyGirl.stringCode.variable.Register("money");
		MyGirl.stringCode.variable.Register("heart");
		MyGirl.stringCode.variable.Register("health");
		MyGirl.stringCode.variable.Register("talent");
		MyGirl.stringCode.variable.Register("power");
		MyGirl.stringCode.variable.Register("hot");
		MyGirl.stringCode.variable.Register("charm");
		MyGirl.stringCode.variable.Register("theart");
		MyGirl.stringCode.variable.Register("favor");
		MyGirl.stringCode.variable.findVariable = new ZL_StringCodeVariable.FindVariable(this.GetVariable);
		MyGirl.stringCode.variable.setVariable = new ZL_StringCodeVariable.SetVariable(this.SetVariable);
	}

	/// <summary>
	/// Tests the names in a fixed order and returns the first match. An unregistered name returns
	/// 0, which a script cannot tell apart from a stat whose value is zero.
	/// </summary>
	private float GetVariable(string _key)
	{
		if (_key == "money")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.myMoney;
		}
		if (_key == "heart")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.myHeart;
		}
		if (_key == "health")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.myHealth;
		}
		if (_key == "talent")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.myTalent;
		}
		if (_key == "power")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.myPower;
		}
		if (_key == "hot")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.girlHot;
		}
		if (_key == "charm")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.girlCharm;
		}
		if (_key == "theart")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.girlHeart;
		}
		if (_key == "favor")
		{
			return (float)MyGirl.sceneMgr.ykq.data.roleCopy.girlFavor;
		}
		return 0f;
	}

	/// <summary>
	/// A name that is not one of the nine is ignored, and nothing is stored.
	/// </summary>
	private void SetVariable(string _key, float _number)
	{
		// CeilToInt rounds toward positive infinity: 9.5 becomes 10 and -2.5 becomes -2. So a
		// script computing 10 - 0.5 for money stores 10.
		int value = Mathf.CeilToInt(_number);
		if (_key == "money")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.myMoney = value;
		}
		else if (_key == "heart")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.myHeart = value;
		}
		else if (_key == "health")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.myHealth = value;
		}
		else if (_key == "talent")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.myTalent = value;
		}
		else if (_key == "power")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.myPower = value;
		}
		else if (_key == "hot")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.girlHot = value;
		}
		else if (_key == "charm")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.girlCharm = value;
		}
		else if (_key == "theart")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.girlHeart = value;
		}
		else if (_key == "favor")
		{
			MyGirl.sceneMgr.ykq.data.roleCopy.girlFavor = value;
		}
	}
}

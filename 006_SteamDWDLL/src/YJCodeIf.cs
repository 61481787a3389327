/*
 * Registers IfFunction as the string code's if handler, which invokes this class's public method
 * named by the key.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class YJCodeIf
{
	bool ifResult;

    public void Init()
    {
        MyGirl.stringCode.function.ifFunction = IfFunction;
    }

    bool IfFunction(string _key, string _par)
    {
        MethodInfo method = GetType().GetMethod(_key);
        if (method != null)
		{
			// Reset to false first; the method gets one comma-split list, and an unknown key also
			// yields false.
			ifResult = false;
			List<string> parList = MyGirl.utilString.CutString(_par, ',');
			object[] parameters = { parList };
			method.Invoke(this, parameters);
			return ifResult;
		}
        return false;
    }
}

/*
 * Registers ExpressionFunction as the string code's expression handler, which invokes this class's
 * public method named by the key.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class YJCodeExpression
{
	float expressionResult;

	public void Init()
    {
        MyGirl.stringCode.function.expressionFunction = ExpressionFunction;
    }

    float ExpressionFunction(string _key, string _par)
    {
        MethodInfo method = GetType().GetMethod(_key);
        if (method != null)
		{
			// Reset before each call; the invoked method receives one comma-split List<string>,
			// and an unknown key returns 0.
			expressionResult = 0;
			List<string> parList = MyGirl.utilString.CutString(_par, ',');
			object[] parameters = { parList };
			method.Invoke(this, parameters);
			return expressionResult;
		}
        return 0;
    }
}

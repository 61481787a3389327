/*
 * Keeps the set of function names the condition parser accepts, and hands actual calls to
 * delegates assigned by the host: ifFunction for bool results, expressionFunction for numbers. The
 * registered list affects only IsFunction, which the if-parser uses to tell a call's ( apart from
 * a grouping bracket. The Run methods forward any key to the delegate without checking the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZL_StringCodeFunction
{
    public delegate bool IfFunction( string _function, string _par );
    public IfFunction ifFunction;
    public delegate float ExpressionFunction( string _function, string _par );
    public ExpressionFunction expressionFunction;

    private List<string> functionList = new List<string>();
    public ZL_StringCodeFunction()
    {

    }
    public void Init()
    {

    }
    public void Clear()
    {
        functionList.Clear();
    }
    public void Delelet( string _key )
    {
        for (int i = 0; i < functionList.Count; i++)
        {
            if (functionList[i] == _key)
            {
                functionList.RemoveAt(i);
                break;
            }
        }
    }
    /// <summary>
    /// A duplicate key is logged and ignored, so each name is stored at most once.
    /// </summary>
    public void Register( string _key )
    {
        bool have = false;
        for (int i = 0; i < functionList.Count; i++)
        {
            if (functionList[i] == _key)
            {
                have = true;
                Debug.Log("ZL_StringCodeFunction : Function key already registered !");
                break;
            }
        }
        if (!have)
        {
            functionList.Add(_key);
        }
    }
    public bool IsFunction( string _key )
    {
        for (int i = 0; i < functionList.Count; i++)
        {
            if (functionList[i] == _key)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Returns false when no ifFunction is assigned; RunExpressionFunction likewise returns 0 when
    /// no delegate is assigned.
    /// </summary>
    public bool RunIfFunction( string _key, string _par )
    {
        if (ifFunction != null)
        {
            return ifFunction(_key, _par);
        }
        return false;
    }
    public float RunExpressionFunction( string _key, string _par )
    {
        if (expressionFunction != null)
        {
            return expressionFunction(_key, _par);
        }
        return 0;
    }
}

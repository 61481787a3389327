/*
 * Records which names count as variables but leaves their values to the host: the list holds names
 * only, and reads and writes go through the findVariable and setVariable delegates. IsVariable
 * checks only the list, while GetVariable and ChangeVariable forward any key without checking
 * registration.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZL_StringCodeVariable
{
    public delegate float FindVariable( string _key );
    public delegate void SetVariable( string _key, float _number );
    public FindVariable findVariable;
    public SetVariable setVariable;
    private List<string> variableList = new List<string>();
    public ZL_StringCodeVariable()
    {

    }
    public void Init()
    {
    }
    public void Clear()
    {
        variableList.Clear();
    }
    public void Delete( string _key )
    {
        for (int i = 0; i < variableList.Count; i++)
        {
            if (variableList[i] == _key)
            {
                variableList.RemoveAt(i);
                break;
            }
        }
    }
    /// <summary>
    /// A duplicate name is logged and not added again.
    /// </summary>
    public void Register( string _key )
    {
        bool have = false;
        for (int i = 0; i < variableList.Count; i++)
        {
            if (variableList[i] == _key)
            {
                have = true;
                Debug.Log("ZL_StringCodeVariable : VariableList key already registered !");
                break;
            }
        }
        if (!have)
        {
            variableList.Add(_key);
        }
    }
    /// <summary>
    /// Does nothing when setVariable is unassigned.
    /// </summary>
    public void ChangeVariable( string _key, float _number )
    {
        if (setVariable != null)
        {
            setVariable(_key, _number);
        }
    }
    public bool IsVariable( string _key )
    {
        for (int i = 0; i < variableList.Count; i++)
        {
            if (variableList[i] == _key)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns 0 when findVariable is unassigned, and the if-parser cannot tell that apart from a
    /// real 0.
    /// </summary>
    public float GetVariable( string _key )
    {
        if (findVariable != null)
        {
            return findVariable(_key);
        }
        return 0;
    }
}

/*
 * Points the findVariable and setVariable delegates of MyGirl.stringCode.variable at this class's
 * private handlers, so Init must run before those delegates are used; every lookup returns 0.
 */
using UnityEngine;

public class YJCodeVariable
{
    public YJCodeVariable() { }

    public void Init()
    {
        MyGirl.stringCode.variable.findVariable = new ZL_StringCodeVariable.FindVariable(GetVariable);
        MyGirl.stringCode.variable.setVariable = new ZL_StringCodeVariable.SetVariable(SetVariable);
    }

    private float GetVariable(string _key)
    {
        return 0;
    }

    private void SetVariable(string _key, float _number)
    {
        int value = Mathf.CeilToInt(_number);
    }
}

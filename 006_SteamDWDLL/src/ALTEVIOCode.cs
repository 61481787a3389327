using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the three script helpers; Init creates fresh instances and replaces any earlier ones.
/// </summary>
public class ALTEVIOCode
{
    public ALTEVIOCodeIf ifFun;
    public ALTEVIOCodeExpression expression;
    public ALTEVIOCodeVariable variable;

    public void Init()
    {
        ifFun = new ALTEVIOCodeIf();
        ifFun.Init();

        expression = new ALTEVIOCodeExpression();
        expression.Init();

        variable = new ALTEVIOCodeVariable();
        variable.Init();
    }
}

/*
 * Creates and initializes three helpers, for if handling, expressions and variables, and exposes
 * them as public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQCode
{
    public YKQCodeIf ifFun;
    public YKQCodeExpression expression;
    public YKQCodeVariable variable;

    public void Init()
    {
        ifFun = new YKQCodeIf();
        ifFun.Init();

        expression = new YKQCodeExpression();
        expression.Init();

        variable = new YKQCodeVariable();
        variable.Init();
    }
}

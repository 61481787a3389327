/// <summary>
/// Creates the expression, if and variable helpers and runs each one's Init, in that order.
/// </summary>
public class YJCode
{
	public YJCodeExpression expression;
	public YJCodeIf ifFun;
	public YJCodeVariable variable;

	public void Init()
	{
        expression = new YJCodeExpression();
        expression.Init();
		ifFun = new YJCodeIf();
		ifFun.Init();
		variable = new YJCodeVariable();
		variable.Init();
	}
}

/*
 * Front end of a small scripting language. Init creates the variable, function and temporary-value
 * stores, the error reporter, and the two analyzers. Analysis normalises a string with
 * MyGirl.utilString.DelEmptyEnter and classifies it as a conditional block, a bare condition or a
 * statement block, passing condition text to the if analyzer and statement text to the expression
 * analyzer. The expression analyzer reads its stores through MyGirl.stringCode, so that shared
 * instance must have run Init. Clear resets the variable, function and temp stores.
 */
using System;
using UnityEngine;

public class ZL_StringCode
{
    public ZL_StringCodeVariable variable;
    public ZL_StringCodeFunction function;
    public ZL_StringCodeTemp temp;
    public ZL_StringCodeError error;

    private ZL_StringCodeAnalysisIf analysisIf;
    private ZL_StringCodeAnalysisExpression expression;

    public void Init()
    {
        variable = new ZL_StringCodeVariable();
        variable.Init();

        function = new ZL_StringCodeFunction();
        function.Init();

        temp = new ZL_StringCodeTemp();
        temp.Init();

        error = new ZL_StringCodeError();
        error.Init();

        analysisIf = new ZL_StringCodeAnalysisIf();
        analysisIf.Init();

        expression = new ZL_StringCodeAnalysisExpression();
        expression.Init();
    }

    public void Clear()
    {
        variable.Clear();
        function.Clear();
        temp.Clear();
    }

    public ZL_StringCodeDef.AnalysisResult Analysis(string _str)
    {
        ZL_StringCodeDef.AnalysisResult result = new ZL_StringCodeDef.AnalysisResult();
        // Every branch below replaces NULL, so callers get IF_EXPRESSION, IF, EXPRESSION or ERROR.
        result.type = ZL_StringCodeDef.AnalysisType.NULL;

        if(!string.IsNullOrEmpty(_str))
        {
            _str = MyGirl.utilString.DelEmptyEnter(_str);

            Debug.Log(_str);

            int start = -1;
            int end = -1;
            // Form "if(cond){body}": the condition lies between "if(" and the first "){", and the
            // body lies between that and the last '}'. For example, "if(a>1){b=2;}" gives "a>1"
            // and "b=2;". The body runs only when the condition holds.
            if (_str.Length >= 3 && _str.Substring(0, 3) == "if(" && _str.IndexOf("){") != -1 && _str.IndexOf('}') != -1)
            {
                Debug.Log("ZL_StringCode : " + ZL_StringCodeDef.AnalysisType.IF_EXPRESSION);
                result.type = ZL_StringCodeDef.AnalysisType.IF_EXPRESSION;
                start = 3;
                end = _str.IndexOf("){");
                result.isTrue = analysisIf.Analysis(_str.Substring(start, end - start));
                if(result.isTrue)
                {
                    start = end + 2;
                    end = _str.LastIndexOf('}');
                    expression.Analysis(_str.Substring(start, end - start));
                }
            }
            else if (_str.Length >= 3 && _str.Substring(0, 3) == "if(" && _str.IndexOf(')') != -1)
            {
                Debug.Log("ZL_StringCode : " + ZL_StringCodeDef.AnalysisType.IF);
                result.type = ZL_StringCodeDef.AnalysisType.IF;
                start = 3;
                end = _str.LastIndexOf(')');
                result.isTrue = analysisIf.Analysis(_str.Substring(start, end - start));
            }
            else if (_str.Length >= 1 && _str.Substring(0, 1) == "{" && _str.IndexOf('}') != -1)
            {
                Debug.Log("ZL_StringCode : " + ZL_StringCodeDef.AnalysisType.EXPRESSION);
                result.type = ZL_StringCodeDef.AnalysisType.EXPRESSION;
                start = 1;
                end = _str.LastIndexOf('}');
                expression.Analysis(_str.Substring(start, end - start));
            }
            else
            {
                Debug.Log("ZL_StringCode : Analysis error !");
                result.type = ZL_StringCodeDef.AnalysisType.ERROR;
                error.Error("基础格式错误");
            }
        }
        else
        {
            Debug.Log("ZL_StringCode : Analysis null or empty !");
            result.type = ZL_StringCodeDef.AnalysisType.ERROR;
            error.Error("字符串错误");
        }

        return result;
    }
}

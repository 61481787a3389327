/*
 * Evaluates a condition string such as ((a==30)||((b<20)&&(c==1))) to a bool. Analysis first
 * checks that the bracket counts match. Analysis1 then replaces every comparison or bool literal
 * with the text True or False, keeping & | ( ) in place. Analysis2 collapses the deepest bracket
 * group repeatedly until none is left, and Result(string) folds the remaining True/False chain
 * from left to right. Names are resolved through the MyGirl.stringCode function, variable and temp
 * registries, and format problems are reported to MyGirl.stringCode.error; the class keeps no
 * state between calls.
 */
using UnityEngine;
using System.Collections.Generic;

//IF语句解析 
// ((贡花花 == 30)|| ((通用时间 < 20)&&(特效开关 == 关)))
public class ZL_StringCodeAnalysisIf
{

    /// <summary>
    /// Operator pending between two tokens in Result(string); FIRST means no &amp; or | has been
    /// seen yet, so the first token becomes the starting value.
    /// </summary>
    private enum AndOrType
    {
        FIRST,
        AND,
        OR
    }
    /// <summary>
    /// One atom split at its operator: left and right hold operand text for comparisons, and value
    /// is used only when operation is "bool"; all fields stay null when no operator or literal is
    /// found.
    /// </summary>
    private struct IfStruct
    {
        public string operation;
        public string left;
        public string right;
        public string value;
    }
    /// <summary>
    /// Only the field matching type is meaningful; type NULL marks an operand that could not be
    /// resolved.
    /// </summary>
    private struct IfResultStruct
    {
        public ResultType type;
        public float floatResult;
        public bool boolResult;
    }
    private enum ResultType
    {
        NULL,
        FLOAT,
        BOOL
    }
    public ZL_StringCodeAnalysisIf()
    {
    }
    public void Init()
    {
    }

    //解析if语句
    public bool Analysis( string _str )
    {
        if (string.IsNullOrEmpty(_str))
        {
            return false;
        }
        Debug.Log("ZL_StringCodeAnalysisIf : " + _str);
        //检查
        if (Check(_str))
        {
            //括号内是如 : 贡花花 == 10 的值
            string result = Analysis1(_str);
            result = Analysis2(result);
            return Result(result);
        }
        return false;
    }
    //1.检测基础格式
    private bool Check( string _str )
    {
        int leftCount = 0;
        int rightCount = 0;
        //括号个数
        for (int i = 0; i < _str.Length; i++)
        {
            string s = _str.Substring(i, 1);
            if (s == "(")
            {
                leftCount++;
            }
            else if (s == ")")
            {
                rightCount++;
            }
        }
        //括号个数不对
        if (leftCount != rightCount)
        {
            Debug.Log("ZL_StringCodeAnalysisIf : ( ) number error");
            MyGirl.stringCode.error.Error("if语句格式错误：括号不匹配");
            return false;
        }
        return true;
    }
    //2.解析括号一层的嵌套
    private string Analysis1( string _str )
    {
        if (string.IsNullOrEmpty(_str))
        {
            return null;
        }
        string result = string.Empty;
        // isBegin is true while inside an atom, beginIndex marks where that atom starts, and isFun
        // is true while inside a registered function's argument brackets.
        bool isBegin = false;
        bool isFun = false;
        int beginIndex = 0;
        for (int i = 0; i < _str.Length; i++)
        {
            string s = _str.Substring(i, 1);
            if (!isBegin)
            {
                if (s != "&" && s != "|" && s != "(" && s != ")")
                {
                    isBegin = true;
                    beginIndex = i;
                }
                else
                {
                    result += s;
                }
            }
            else
            {
                // An & or | closes the atom and is then copied itself, so || stays two characters
                // for Result(string) to handle.
                if (s == "&" || s == "|")
                {
                    isBegin = false;
                    isFun = false;
                    IfStruct ifStruct = CreateIfStruct(_str.Substring(beginIndex, i - beginIndex));
                    result += Result(ifStruct).ToString();
                    result += s;
                }
                else if (s == "(")
                {
                    // A ( right after a registered function name belongs to the call, so the atom
                    // continues; otherwise the text so far is evaluated and the bracket is copied.
                    if (MyGirl.stringCode.function.IsFunction(_str.Substring(beginIndex, i - beginIndex)))
                    {
                        isFun = true;
                    }
                    else
                    {
                        isBegin = false;
                        isFun = false;
                        IfStruct ifStruct = CreateIfStruct(_str.Substring(beginIndex, i - beginIndex));
                        result += Result(ifStruct).ToString();
                        result += s;
                    }
                }
                else if (s == ")")
                {
                    // This ) ends the function's argument list; the atom stays open so a following
                    // comparison such as ==true joins it, unless the string ends here.
                    if (isFun)
                    {
                        isFun = false;
                        if (i == _str.Length - 1)
                        {
                            IfStruct ifStruct = CreateIfStruct(_str.Substring(beginIndex, _str.Length - beginIndex));
                            result += Result(ifStruct).ToString();
                        }
                    }
                    else
                    {
                        isBegin = false;
                        isFun = false;
                        IfStruct ifStruct = CreateIfStruct(_str.Substring(beginIndex, i - beginIndex));
                        result += Result(ifStruct).ToString();
                        result += s;
                    }
                }
                else if (i == _str.Length - 1)
                {
                    isBegin = false;
                    isFun = false;
                    IfStruct ifStruct = CreateIfStruct(_str.Substring(beginIndex, _str.Length - beginIndex));
                    result += Result(ifStruct).ToString();
                    break;
                }
            }

        }
        Debug.Log("ZL_StringCodeAnalysisIf 1 : " + result);
        return result;
    }
    //2.1 创建IfStruct结构体
    private IfStruct CreateIfStruct( string _str )
    {
        Debug.Log("ZL_StringCodeAnalysisIf : string  " + _str);
        IfStruct ifStruct = new IfStruct();
        int index = -1;
        if (_str.IndexOf("==") != -1)
        {
            index = _str.IndexOf("==");
            ifStruct.operation = "==";
            ifStruct.left = _str.Substring(0, index);
            ifStruct.right = _str.Substring(index + 2, _str.Length - (index + 2));
        }
        else if (_str.IndexOf(">=") != -1)
        {
            index = _str.IndexOf(">=");
            ifStruct.operation = ">=";
            ifStruct.left = _str.Substring(0, index);
            ifStruct.right = _str.Substring(index + 2, _str.Length - (index + 2));
        }
        else if (_str.IndexOf(">") != -1)
        {
            index = _str.IndexOf(">");
            ifStruct.operation = ">";
            ifStruct.left = _str.Substring(0, index);
            ifStruct.right = _str.Substring(index + 1, _str.Length - (index + 1));
        }
        else if (_str.IndexOf("<=") != -1)
        {
            index = _str.IndexOf("<=");
            ifStruct.operation = "<=";
            ifStruct.left = _str.Substring(0, index);
            ifStruct.right = _str.Substring(index + 2, _str.Length - (index + 2));
        }
        else if (_str.IndexOf("<") != -1)
        {
            index = _str.IndexOf("<");
            ifStruct.operation = "<";
            ifStruct.left = _str.Substring(0, index);
            ifStruct.right = _str.Substring(index + 1, _str.Length - (index + 1));
        }
        else if (_str.IndexOf("!=") != -1)
        {
            index = _str.IndexOf("!=");
            ifStruct.operation = "!=";
            ifStruct.left = _str.Substring(0, index);
            ifStruct.right = _str.Substring(index + 2, _str.Length - (index + 2));
        }
        else if (_str == "true" || _str == "false" || _str == "True" || _str == "False")
        {
            ifStruct.operation = "bool";
            ifStruct.value = _str;
        }
        Debug.Log("ZL_StringCodeAnalysisIf : operation  " + ifStruct.operation);
        Debug.Log("ZL_StringCodeAnalysisIf : left  " + ifStruct.left);
        Debug.Log("ZL_StringCodeAnalysisIf : right  " + ifStruct.right);
        Debug.Log("ZL_StringCodeAnalysisIf : value  " + ifStruct.value);
        return ifStruct;
    }
    //3.解析括号嵌套关系
    private string Analysis2( string _str )
    {

        if (string.IsNullOrEmpty(_str))
        {
            return null;
        }
        //(需要分析的整体字符串)
        //小括号的嵌套层数
        string str = _str;
        while (true)
        {
            int maxBracketLayer = 0;
            int beginBracket = -1;
            int endBracket = -1;

            bool isBegin = false;
            int bracketLayer = 0;

            for (int i = 0; i < str.Length; i++)
            {
                string s = str.Substring(i, 1);
                if (s == "(")
                {
                    bracketLayer++;
                    if (bracketLayer > maxBracketLayer)
                    {
                        maxBracketLayer = bracketLayer;
                        beginBracket = i;
                        isBegin = true;
                    }
                }
                else if (s == ")")
                {
                    if (isBegin)
                    {
                        endBracket = i;
                    }
                    bracketLayer = 0;
                    isBegin = false;
                }
            }
            // With no ( left, the string is a flat True/False chain, ready for the final Result
            // call.
            if (maxBracketLayer == 0)
            {
                break;
            }

            Debug.Log("ZL_StringCodeAnalysisIf 2 : ========== ");
            string left = str.Substring(0, beginBracket);
            Debug.Log("ZL_StringCodeAnalysisIf 2 : " + left);
            string right = str.Substring(endBracket + 1, str.Length - (endBracket + 1));
            Debug.Log("ZL_StringCodeAnalysisIf 2 : " + right);
            //括号整体
            string bracket = str.Substring(beginBracket, endBracket + 1 - beginBracket);
            Debug.Log("ZL_StringCodeAnalysisIf 2 : " + bracket);
            //返回最终串
            str = left + Result(bracket.Substring(1, bracket.Length - 2)).ToString() + right;
            Debug.Log("ZL_StringCodeAnalysisIf 2 : " + str);
            Debug.Log("ZL_StringCodeAnalysisIf 2 : ========== ");
        }
        return str;
    }
    //4.匹配IF字符串
    private bool Result( string _str )
    {
        if (string.IsNullOrEmpty(_str))
        {
            return false;
        }
        string falseStr = string.Empty;
        bool result = false;
        AndOrType andOr = AndOrType.FIRST;
        for (int i = 0; i < _str.Length; i++)
        {
            string s = _str.Substring(i, 1);
            if (s == "&" || s == "|" || i == _str.Length - 1)
            {
                // The final character belongs to the last token, so it is appended before that
                // token is combined.
                if (i == _str.Length - 1)
                {
                    falseStr += s;
                }
                if (andOr == AndOrType.FIRST)
                {
                    if (!string.IsNullOrEmpty(falseStr))
                    {
                        result = bool.Parse(falseStr);
                        falseStr = string.Empty;
                    }
                }
                else
                {
                    if (andOr == AndOrType.AND && !string.IsNullOrEmpty(falseStr))
                    {
                        result = result && bool.Parse(falseStr);
                        falseStr = string.Empty;
                    }
                    else if (andOr == AndOrType.OR && !string.IsNullOrEmpty(falseStr))
                    {
                        result = result || bool.Parse(falseStr);
                        falseStr = string.Empty;
                    }
                }
                if (s == "&")
                {
                    andOr = AndOrType.AND;
                }
                else if (s == "|")
                {
                    andOr = AndOrType.OR;
                }
            }
            else
            {
                falseStr += s;
            }
        }
        return result;
    }
    //4.1(bool == bool) (float >= float)
    private bool Result( IfStruct _ifStruct )
    {
        if (_ifStruct.operation == "bool")
        {
            return bool.Parse(_ifStruct.value);
        }
        IfResultStruct left = GetResultStruct(_ifStruct.left);
        IfResultStruct right = GetResultStruct(_ifStruct.right);
        if (left.type != ResultType.NULL && right.type != ResultType.NULL)
        {
            if (left.type != right.type)
            {
                //两类型不同，解析异常
                return false;
            }
            else
            {
                //两类型同
                if (left.type == ResultType.BOOL)
                {
                    return GetResult(left.boolResult, right.boolResult, _ifStruct.operation);
                }
                else if (left.type == ResultType.FLOAT)
                {
                    return GetResult(left.floatResult, right.floatResult, _ifStruct.operation);
                }
            }
        }
        else
        {
            //左右类型未知
            return false;
        }
        return false;
    }
    //4.2获取到左右类型对象值
    private IfResultStruct GetResultStruct( string _str )
    {
        IfResultStruct ifResultStruct = new IfResultStruct();
        ifResultStruct.type = ResultType.NULL;
        if (_str == null)
        {
            return ifResultStruct;
        }
        if (_str.IndexOf('(') != -1 && _str.IndexOf(')') != -1)
        {
            //=>方法
            if (_str.Substring(_str.Length - 1, 1) == ")")
            {
                //布尔型
                ifResultStruct.type = ResultType.BOOL;
                int index = _str.IndexOf('(');
                // The arguments are the text between the first ( and the final character, so
                // f(a,2) passes a,2 to AnalysisPar and f as the function name.
                string par = AnalysisPar(_str.Substring(index + 1, _str.Length - 1 - (index + 1)));
                ifResultStruct.boolResult = MyGirl.stringCode.function.RunIfFunction(_str.Substring(0, index), par);
            }
            else
            {
                MyGirl.stringCode.error.Error(_str + " 解析错误");
            }
        }
        else if (MyGirl.stringCode.variable.IsVariable(_str))
        {
            //=>变量
            ifResultStruct.type = ResultType.FLOAT;
            ifResultStruct.floatResult = MyGirl.stringCode.variable.GetVariable(_str);
        }
        else if (MyGirl.stringCode.temp.IsTemp(_str))
        {
            //=>临时变量
            ifResultStruct.type = ResultType.FLOAT;
            ifResultStruct.floatResult = MyGirl.stringCode.temp.GetTemp(_str);
        }
        else if (_str == "true" || _str == "false" || _str == "True" || _str == "False")
        {
            //=>布尔值
            ifResultStruct.type = ResultType.BOOL;
            ifResultStruct.boolResult = bool.Parse(_str);
        }
        else
        {
            //=>数字值
            ifResultStruct.type = ResultType.FLOAT;
            float data = 0;
            if (float.TryParse(_str, out data))
            {
                ifResultStruct.floatResult = data;
            }
            else
            {
                ifResultStruct.floatResult = 0;
            }
        }
        return ifResultStruct;
    }
    private string AnalysisPar( string _str )
    {
        List<string> strList = MyGirl.utilString.CutString(_str, ',');
        if (strList != null)
        {
            for (int i = 0; i < strList.Count; i++)
            {
                if (MyGirl.stringCode.variable.IsVariable(strList[i]))
                {
                    //变量
                    strList[i] = MyGirl.utilString.FormatNumber(MyGirl.stringCode.variable.GetVariable(strList[i]));
                }
                else if (MyGirl.stringCode.temp.IsTemp(strList[i]))
                {
                    //临时变量
                    strList[i] = MyGirl.utilString.FormatNumber(MyGirl.stringCode.temp.GetTemp(strList[i]));
                }
                else
                {
                    //数字值
                    float tempFloat = 0;
                    if (!float.TryParse(strList[i], out tempFloat))
                    {
                        MyGirl.stringCode.error.Error(strList[i] + " 解析错误，不是一个自定义变量，注册变量或者浮点型数据");
                    }
                }
            }
            string result = string.Empty;
            for (int i = 0; i < strList.Count; i++)
            {
                result += strList[i];
                if (i < strList.Count - 1)
                {
                    result += ",";
                }
            }
            return result;
        }
        return string.Empty;
    }
    private bool GetResult( bool _left, bool _right, string _operation )
    {
        if (_operation == "==")
        {
            return _left == _right;
        }
        else if (_operation == "!=")
        {
            return !( _left == _right );
        }
        return false;
    }
    private bool GetResult( float _left, float _right, string _operation )
    {
        if (_operation == "==")
        {
            return _left == _right;
        }
        else if (_operation == "!=")
        {
            return !( _left == _right );
        }
        else if (_operation == "<")
        {
            return _left < _right;
        }
        else if (_operation == "<=")
        {
            return _left <= _right;
        }
        else if (_operation == ">")
        {
            return _left > _right;
        }
        else if (_operation == ">=")
        {
            return _left >= _right;
        }
        return false;
    }
}

/*
 * Executes the statement text of a script block. Statements split on ';' are either assignments,
 * if they contain '=', or calls of functions registered in MyGirl.stringCode.function. An
 * assignment's right side goes through three passes. Analysis2 swaps each operand (variable, temp,
 * literal or function call) for its value as number text. Analysis3 collapses parentheses
 * innermost first. Analysis4 evaluates the remaining flat chain, applying *, / and % before + and
 * -, each left to right. Unknown names are reported through MyGirl.stringCode.error and count as
 * 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZL_StringCodeAnalysisExpression
{
    /// <summary>
    /// One token of the flat chain built by Analysis4: either number or operation is set, and the
    /// other stays null.
    /// </summary>
    private struct Analysis4Item
    {
        public string operation;
        public string number;
    }

    public void Init()
    {

    }

    public void Analysis(string _str)
    {
        if(!string.IsNullOrEmpty(_str))
        {
            Debug.Log("ZL_StringCodeAnalysisExpression : " + _str);
            // A statement containing '=' is always an assignment, even when it also holds a call;
            // for example, "a=f(1)" goes to Analysis1, whose operand pass runs f.
            List<string> expressionList = MyGirl.utilString.CutString(_str, ';');
            for (int i = 0; i < expressionList.Count; ++i)
            {
                if(expressionList[i].IndexOf("=") != -1)
                {
                    Analysis1(expressionList[i]);
                }
                else if(expressionList[i].IndexOf("(") != -1 && expressionList[i].IndexOf(")") != -1)
                {
                    if(expressionList[i].Substring(expressionList[i].Length - 1, 1) == ")")
                    {
                        // The name is the text before the first '(' and the arguments are the text
                        // up to the final ')'; for example, "play(1,x)" calls play with "1" and
                        // the value of x joined by a comma.
                        int start = expressionList[i].IndexOf('(');
                        string functionName = expressionList[i].Substring(0, start);
                        string par = AnalysisPar(expressionList[i].Substring(start + 1, (expressionList[i].Length - 1) - (start + 1)));
                        
                        if(MyGirl.stringCode.function.IsFunction(functionName))
                        {
                            MyGirl.stringCode.function.RunExpressionFunction(functionName, par);
                        }
                        else
                        {
                            MyGirl.stringCode.error.Error(functionName + " 不是一个已经注册的方法");
                        }
                    }
                    else
                    {
                        MyGirl.stringCode.error.Error(_str + " 解析错误");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Assignment: the target is the text before the first '=' and the value is everything after
    /// it. A target that is neither a registered variable nor a temp is registered as a temp
    /// holding 0 before the right side is evaluated. So "t=t+1" with a new t reads t as 0,
    /// evaluates "0+1", and stores 1.
    /// </summary>
    private void Analysis1(string _str)
    {
        if(!string.IsNullOrEmpty(_str))
        {
            Debug.Log("ZL_StringCodeAnalysisExpression +++++++++++++++++++++++ ");

            Debug.Log("ZL_StringCodeAnalysisExpression : " + _str);

            string left = string.Empty;
            string right = string.Empty;

            int start = _str.IndexOf("=");
            left = _str.Substring(0, start);
            right = _str.Substring(start + 1, _str.Length - (start + 1));

            Debug.Log("ZL_StringCodeAnalysisExpression : left = " + left);
            Debug.Log("ZL_StringCodeAnalysisExpression : right = " + right);

            if (!MyGirl.stringCode.variable.IsVariable(left) && !MyGirl.stringCode.temp.IsTemp(left))    //是没有注册过的临时变量
            {
                MyGirl.stringCode.temp.Register(left, 0);
            }

            right = Analysis2(right);
            right = Analysis3(right);
            right = Analysis4(right);

            // A registered variable wins over a temp of the same name.
            if(MyGirl.stringCode.variable.IsVariable(left))       //是已经注册的变量
            {
                // float.Parse reads the number text produced by Analysis4 and throws if it is not
                // a number.
                MyGirl.stringCode.variable.ChangeVariable(left, float.Parse(right));
            }
            else if(MyGirl.stringCode.temp.IsTemp(left))
            {
                MyGirl.stringCode.temp.ChangeTemp(left, float.Parse(right));
            }

            Debug.Log("ZL_StringCodeAnalysisExpression : result = " + right);

            Debug.Log("ZL_StringCodeAnalysisExpression +++++++++++++++++++++++ ");
        }
    }

    /// <summary>
    /// Operand pass: walks the text, copying operators and parentheses and replacing each operand
    /// with Result's value. An operand starts at the first other character and ends at the next
    /// operator, or at '(' or ')'. The exception is a registered function's call: isCutHard keeps
    /// "name(args)" together past its brackets. For example, with x = 2 and f(1) returning 5,
    /// "x*(3+f(1))" becomes "2*(3+5)".
    /// </summary>
    private string Analysis2(string _str)
    {
        if(!string.IsNullOrEmpty(_str))
        {
            string str = string.Empty;

            bool isRead = false;
            bool isCutHard = false;
            int startIndex = 0;

            for (int i = 0; i < _str.Length; ++i)
            {
                string ch = _str.Substring(i, 1);

                if (!isRead)
                {
                    // A '-' met outside an operand is copied as is, so "-x" becomes "-2" and
                    // Analysis4 reads it as a negative number.
                    if (ch != "+" && ch != "-" && ch != "*" && ch != "/" && ch != "%" && ch != "(" && ch != ")")
                    {
                        isRead = true;
                        startIndex = i;

                        // A one-character operand at the very end is resolved here, because the
                        // reading branch never sees that index; the "1" of "x+1" is one such case.
                        if(i == _str.Length - 1)
                        {
                            str += MyGirl.utilString.FormatNumber(Result(_str.Substring(startIndex, _str.Length - startIndex)));
                            break;
                        }
                    }
                    else
                    {
                        str += ch;      //把运算符拼接进去了，剩余的变量可能是一个有效变量，也可能是一个无效变量，先作为可能的变量存起来，后续再解析
                    }
                }
                else
                {
                    if(ch == "+" || ch == "-" || ch == "*" || ch == "/" || ch == "%")
                    {
                        isRead = false;
                        isCutHard = false;
                        str += MyGirl.utilString.FormatNumber(Result(_str.Substring(startIndex, i - startIndex)));
                        str += ch;
                    }
                    else if(ch == "(")
                    {
                        // A name before '(' that is not a registered function is closed off as an
                        // operand, and the '(' is kept as grouping.
                        if(MyGirl.stringCode.function.IsFunction(_str.Substring(startIndex, i - startIndex)))
                        {
                            isCutHard = true;
                        }
                        else
                        {
                            isRead = false;
                            isCutHard = false;
                            str += MyGirl.utilString.FormatNumber(Result(_str.Substring(startIndex, i - startIndex)));
                            str += ch;
                        }
                    }
                    else if(ch == ")")
                    {
                        if(isCutHard)
                        {
                            isCutHard = false;

                            // When the call closes the whole text it is resolved here; otherwise
                            // the operand stays open and ends at the next operator or ')'.
                            if (i == _str.Length - 1)
                            {
                                isRead = false;
                                str += MyGirl.utilString.FormatNumber(Result(_str.Substring(startIndex, _str.Length - startIndex)));
                            }
                        }
                        else
                        {
                            isRead = false;
                            isCutHard = false;
                            str += MyGirl.utilString.FormatNumber(Result(_str.Substring(startIndex, i - startIndex)));
                            str += ch;
                        }
                    }
                    else if(i == _str.Length - 1)
                    {
                        isRead = false;
                        isCutHard = false;

                        str += MyGirl.utilString.FormatNumber(Result(_str.Substring(startIndex, _str.Length - startIndex)));
                        break;
                    }
                }
            }

            return str;
        }
        return null;
    }

    /// <summary>
    /// Parenthesis pass: each round finds one innermost group, evaluates its inside with Analysis4
    /// and splices the result in, until no '(' is left. Depth counts each '(' since the last ')',
    /// so the first deepest group is taken. For example, "2*((1+2)*3)" becomes "2*(3*3)" and then
    /// "2*9".
    /// </summary>
    private string Analysis3(string _str)
    {
        if(!string.IsNullOrEmpty(_str))
        {
            string str = _str;

            while(true)
            {
                int layer = 0;
                int start = -1;
                int end = -1;

                bool isUpdate = false;
                int tempLayer = 0;

                for (int i = 0; i < str.Length; ++i)
                {
                    string ch = str.Substring(i, 1);
                    if (ch == "(")
                    {
                        tempLayer += 1;
                        if (tempLayer > layer)
                        {
                            layer = tempLayer;
                            start = i;
                            isUpdate = true;
                        }
                    }
                    else if (ch == ")")
                    {
                        if (isUpdate)
                        {
                            end = i;
                        }
                        tempLayer = 0;
                        isUpdate = false;
                    }
                }

                if (layer == 0)
                {
                    break;
                }

                Debug.Log("ZL_StringCodeAnalysisExpression 2 : ========== ");

                string strHead = str.Substring(0, start);
                Debug.Log("ZL_StringCodeAnalysisExpression 2 : " + strHead);
                string strChild1 = str.Substring(end + 1, str.Length - (end + 1));
                Debug.Log("ZL_StringCodeAnalysisExpression 2 : " + strChild1);
                string strChild0 = str.Substring(start, (end + 1) - start);
                Debug.Log("ZL_StringCodeAnalysisExpression 2 : " + strChild0);

                str = strHead + (Analysis4(strChild0.Substring(1, strChild0.Length - 2))).ToString() + strChild1;

                Debug.Log("ZL_StringCodeAnalysisExpression 2 : " + str);

                Debug.Log("ZL_StringCodeAnalysisIf 2 : ========== ");
            }

            return str;
        }

        return null;
    }

    /// <summary>
    /// Evaluates a chain without parentheses. The text is first cut into alternating number and
    /// operator tokens. Repeated passes then fold the first *, / or % into its left neighbour, and
    /// after that the first + or -, until one number is left. For example, "10-2*3-1" gives
    /// [10,-,2,*,3,-,1], then [10,-,6,-,1], then [4,-,1], and finally "3".
    /// </summary>
    private string Analysis4(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            List<Analysis4Item> tempList = new List<Analysis4Item>();
            Analysis4Item tempItem;

            string num = string.Empty;
            bool haveNum = false;

            for (int i = 0; i < _str.Length; ++i)
            {
                string ch = _str.Substring(i, 1);

                if (ch == "+" || ch == "-" || ch == "*" || ch == "/" || ch == "%" || i == _str.Length - 1)
                {
                    // The last character always closes the final number, so "2+3" ends with the
                    // token "3".
                    if (i == _str.Length - 1)
                    {
                        num += ch;
                        tempItem = new Analysis4Item();
                        tempItem.number = num;
                        tempList.Add(tempItem);
                    }
                    else
                    {
                        // A '-' with no digits collected yet is taken as a sign, so "-3*-2"
                        // tokenises as [-3,*,-2] and gives 6.
                        if(ch == "-")       //负号
                        {
                            if(!haveNum)
                            {
                                haveNum = true;
                                num += ch;
                            }
                            else
                            {
                                tempItem = new Analysis4Item();
                                tempItem.number = num;
                                tempList.Add(tempItem);

                                tempItem = new Analysis4Item();
                                tempItem.operation = ch;
                                tempList.Add(tempItem);

                                num = string.Empty;
                                haveNum = false;
                            }
                        }
                        else
                        {
                            tempItem = new Analysis4Item();
                            tempItem.number = num;
                            tempList.Add(tempItem);

                            tempItem = new Analysis4Item();
                            tempItem.operation = ch;
                            tempList.Add(tempItem);

                            num = string.Empty;
                            haveNum = false;
                        }
                    }
                }
                else
                {
                    haveNum = true;
                    num += ch;
                }
            }

            while (true)
            {
                bool isCalculated = false;

                for (int i = 0; i < tempList.Count; ++i)
                {
                    if (tempList[i].operation == "*" || tempList[i].operation == "/" || tempList[i].operation == "%")
                    {
                        isCalculated = true;

                        float num1 = float.Parse(tempList[i - 1].number);
                        float num2 = float.Parse(tempList[i + 1].number);

                        if (tempList[i].operation == "*")
                        {
                            tempItem = tempList[i - 1];
                            tempItem.number = MyGirl.utilString.FormatNumber(num1 * num2);
                            tempList[i - 1] = tempItem;
                        }
                        else if (tempList[i].operation == "/")
                        {
                            tempItem = tempList[i - 1];
                            if(num2 == 0)
                            {
                                // Division by zero yields "0" instead of a float infinity.
                                tempItem.number = "0";
                            }
                            else
                            {
                                tempItem.number = MyGirl.utilString.FormatNumber(num1 / num2);
                            }
                            tempList[i - 1] = tempItem;
                        }
                        else if (tempList[i].operation == "%")
                        {
                            tempItem = tempList[i - 1];
                            // The float remainder keeps the sign of the left operand, so 7%3 is 1
                            // and -7%3 is -1.
                            tempItem.number = MyGirl.utilString.FormatNumber(num1 % num2);
                            tempList[i - 1] = tempItem;
                        }

                        // Removing twice at the same index drops the operator and the right
                        // operand, leaving the result where the left operand was; the break
                        // restarts the scan so operators apply left to right.
                        tempList.RemoveAt(i);
                        tempList.RemoveAt(i);

                        break;
                    }
                }

                if (!isCalculated)
                {
                    break;
                }
            }

            while (true)
            {
                for (int i = 0; i < tempList.Count; ++i)
                {
                    if (tempList[i].operation == "+" || tempList[i].operation == "-")
                    {
                        float num1 = float.Parse(tempList[i - 1].number);
                        float num2 = float.Parse(tempList[i + 1].number);

                        if(tempList[i].operation == "+")
                        {
                            tempItem = tempList[i - 1];
                            tempItem.number = MyGirl.utilString.FormatNumber(num1 + num2);
                            tempList[i - 1] = tempItem;
                        }
                        else if(tempList[i].operation == "-")
                        {
                            tempItem = tempList[i - 1];
                            tempItem.number = MyGirl.utilString.FormatNumber(num1 - num2);
                            tempList[i - 1] = tempItem;
                        }

                        tempList.RemoveAt(i);
                        tempList.RemoveAt(i);

                        break;
                    }
                }

                // Stops once a single number remains; its text is the result.
                if(tempList.Count == 1)
                {
                    break;
                }
            }

            return tempList[0].number;
        }
        return null;
    }

    /// <summary>
    /// Resolves one operand to a float. "name(args)" runs the function with the arguments from
    /// AnalysisPar. Otherwise a registered variable is tried, then a temp, then a float literal.
    /// Anything else, including a call that does not end in ')', is reported and counts as 0.
    /// </summary>
    private float Result(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            if(_str.IndexOf('(') != -1 && _str.IndexOf(')') != -1)
            {
                if(_str.Substring(_str.Length - 1, 1) == ")")
                {
                    int start = _str.IndexOf('(');
                    string par = AnalysisPar(_str.Substring(start + 1, (_str.Length - 1) - (start + 1)));

                    return MyGirl.stringCode.function.RunExpressionFunction(_str.Substring(0, start), par);
                }
                else
                {
                    MyGirl.stringCode.error.Error(_str + " 解析错误");
                }
            }
            else
            {
                if(MyGirl.stringCode.variable.IsVariable(_str))
                {
                    return MyGirl.stringCode.variable.GetVariable(_str);
                }
                else if(MyGirl.stringCode.temp.IsTemp(_str))
                {
                    return MyGirl.stringCode.temp.GetTemp(_str);
                }
                else
                {
                    float num = 0.0f;
                    if(float.TryParse(_str, out num))
                    {
                        return num;
                    }
                    else
                    {
                        MyGirl.stringCode.error.Error(_str + " 解析错误，不是一个注册方法，自定义变量，注册变量或者浮点型数据");
                        return 0;
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Turns argument text into the comma-joined list passed to a function. Variable and temp names
    /// become their values as FormatNumber text, literals stay as written, and unknown items are
    /// reported but left in place. For example, "x,3" with x = 2 gives "2,3". If CutString returns
    /// null, the result is empty.
    /// </summary>
    private string AnalysisPar(string _str)
    {
        List<string> itemList = MyGirl.utilString.CutString(_str, ',');
        if(itemList != null)
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                if(MyGirl.stringCode.variable.IsVariable(itemList[i]))
                {
                    itemList[i] = MyGirl.utilString.FormatNumber(MyGirl.stringCode.variable.GetVariable(itemList[i]));
                }
                else if(MyGirl.stringCode.temp.IsTemp(itemList[i]))
                {
                    itemList[i] = MyGirl.utilString.FormatNumber(MyGirl.stringCode.temp.GetTemp(itemList[i]));
                }
                else
                {
                    float result = 0;
                    if(!float.TryParse(itemList[i], out result))
                    {
                        MyGirl.stringCode.error.Error(itemList[i] + " 解析错误，不是一个自定义变量，注册变量或者浮点型数据");
                    }
                }
            }

            string str = string.Empty;

            for (int i = 0; i < itemList.Count; ++i)
            {
                str += itemList[i];

                if(i < itemList.Count - 1)
                {
                    str += ",";
                }
            }

            return str;
        }

        return string.Empty;
    }
}

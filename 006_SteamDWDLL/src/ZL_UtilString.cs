/*
 * String and colour helpers: splitting delimited text into lists, printing floats without
 * exponents, building, reading and removing Unity rich-text color tags, converting hex text to a
 * Color, and testing for CJK ideographs. None of them keeps state. The tag helpers share one
 * search for <color=# and </color>, and GetRichTextColor chains GetRichTextColorString into
 * StringToColor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 将字符串截取到某个字符。如 aa/bb/cc 截取到'/' 结果为多列表的字符串集合 结果=>[aa,bb,cc]
/// </summary>
public class ZL_UtilString
{
    public void Init()
    {
    }
    //后去小数点左边内容
    public string GetNumberPointLeft( string _str )
    {
        if (!string.IsNullOrEmpty(_str))
        {
            int index = _str.IndexOf(".");
            if (index != -1)
            {
                return _str.Substring(0, index);
            }
            return _str;
        }
        return null;
    }
    //分割string
    public List<string> CutString( string _str, char _separator )
    {
        if (!string.IsNullOrEmpty(_str))
        {
            List<string> retStrList = new List<string>();
            while (true)
            {
                int index = _str.IndexOf(_separator);
                if (index == -1)
                {
                    retStrList.Add(_str);
                    break;
                }
                retStrList.Add(_str.Substring(0, index));
                _str = _str.Substring(index + 1, _str.Length - index - 1);
            }
            return retStrList;
        }
        return null;
    }
    public List<int> CutStringToInt( string _str, char _separator )
    {
        if (!string.IsNullOrEmpty(_str))
        {
            List<int> retIntList = new List<int>();
            while (true)
            {
                int index = _str.IndexOf(_separator);
                if (index == -1)
                {
                    retIntList.Add(int.Parse(_str));
                    break;
                }
                retIntList.Add(int.Parse(_str.Substring(0, index)));
                _str = _str.Substring(index + 1, _str.Length - index - 1);
            }
            return retIntList;
        }
        return null;
    }
    public List<float> CutStringToFloat( string _str, char _separator )
    {
        if (!string.IsNullOrEmpty(_str))
        {
            List<float> retFloatList = new List<float>();
            while (true)
            {
                int index = _str.IndexOf(_separator);
                if (index == -1)
                {
                    retFloatList.Add(float.Parse(_str));
                    break;
                }
                retFloatList.Add(float.Parse(_str.Substring(0, index)));
                _str = _str.Substring(index + 1, _str.Length - index - 1);
            }
            return retFloatList;
        }
        return null;
    }
    /// <summary>
    /// 截取数字，按位放入数组返回出去
    /// </summary>
    /// <param name="_number"></param>
    /// <returns></returns>
    public List<string> CutIntToString( int _number )
    {
        string str = _number.ToString();
        List<string> cutStrList = new List<string>();
        for (int i = 0; i < str.Length; i++)
        {
            cutStrList.Add(str.Substring(i, 1));
        }
        return cutStrList;
    }
    //外部富文本使用
    //_color 十六进制(RGB)
    public string RichColor( string _color, string _content )
    {
        string result = "<color=#" + _color + ">" + _content + "</color>";
        return result;
    }
    /// <summary>
    /// Formats a number in plain decimal form, never in exponent notation.
    /// </summary>
    public string FormatNumber( float _value )
    {
        return _value.ToString("0.#############################");
    }
    public string DelEmptyEnter( string _str )
    {
        return _str.Replace(" ", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);
    }
    //16进制转换为RGB
    public Color StringToColor( string _color )
    {
        int val = System.Convert.ToInt32(_color, 16);
        if (_color.Length == 8)
        {
            return new Color(( ( val >> 24 ) & 0xff ) / 255f, ( ( val >> 16 ) & 0xff ) / 255f, ( ( val >> 8 ) & 0xff ) / 255f, ( val & 0xff ) / 255f);
        }
        float r = ( val & 0xff0000 ) >> 16;
        float g = ( val & 0x00ff00 ) >> 8;
        float b = val & 0x0000ff;
        Color col = new Color(r / 255f, g / 255f, b / 255f);
        return col;
    }
    //获取富文本颜色值
    //16进制（RGB）（ A ）<color=#50506eff>（content）</color>
    public string GetRichTextColorString( string _string )
    {
        string beginStr = "<color=#";
        string endStr = "</color>";
        int beginStrIndex = _string.IndexOf(beginStr);
        int endStrIndex = _string.IndexOf(endStr);
        if (beginStrIndex != -1 && endStrIndex != -1)
        {
            //含有颜色富文本风格
            int beginTempStrIndex = _string.IndexOf('>', beginStrIndex);
            if (beginTempStrIndex != -1)
            {
                string colorStr = _string.Substring(beginStrIndex + beginStr.Length, beginTempStrIndex - beginStrIndex - beginStr.Length);
                return colorStr;
            }
        }
        return null;
    }
    public Color GetRichTextColor( string _string )
    {
        string colorString = GetRichTextColorString(_string);
        if (!string.IsNullOrEmpty(colorString))
        {
            return StringToColor(colorString);
        }
        // A default Color has all channels at 0, so text without a tag yields transparent black.
        return new Color();
    }
    //去除富文本颜色
    public string DelRichTextColor( string _string )
    {
        string beginStr = "<color=#";
        string endStr = "</color>";
        int beginStrIndex = _string.IndexOf(beginStr);
        int endStrIndex = _string.IndexOf(endStr);
        if (beginStrIndex != -1 && endStrIndex != -1)
        {
            //含有颜色富文本风格
            int beginTempStrIndex = _string.IndexOf('>', beginStrIndex);
            if (beginTempStrIndex != -1)
            {
                _string = _string.Substring(beginTempStrIndex + 1, endStrIndex - beginTempStrIndex - 1);
                return _string;
            }
        }
        return _string;
    }
    public bool IsRichTextColor( string _string )
    {
        string beginStr = "<color=#";
        string endStr = "</color>";
        int beginStrIndex = _string.IndexOf(beginStr);
        int endStrIndex = _string.IndexOf(endStr);
        if (beginStrIndex != -1 && endStrIndex != -1)
        {
            //含有颜色富文本风格
            int beginTempStrIndex = _string.IndexOf('>');
            if (beginTempStrIndex != -1)
            {
                return true;
            }
        }
        return false;
    }
    public bool ISChinese( char _char )
    {
        //19968 (Unicode)
        //40869 (Unicode)
        return ( _char >= 19968 && _char <= 40869 );
    }
}

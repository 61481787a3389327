/*
 * Time helpers: the seconds in one day, and the seconds from 1970-1-1 to now, measured on the
 * local clock rather than in UTC.
 */
using UnityEngine;
using System;


public class ZL_UtilTime
{
    public ZL_UtilTime()
    {
    }
    public void Init()
    {
    }
    //常用时间参考
    public int GetOneDaySecond()
    {
        return 86400;
    }
    //获取到1970-1-1到现在的秒数
    public double GetSystemSecond()
    {
        double sec = (DateTime.Now - DateTime.Parse("1970-1-1")).TotalSeconds;
        return sec;
    }
}

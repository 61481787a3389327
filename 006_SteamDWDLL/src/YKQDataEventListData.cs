/*
 * Per-event entry built by YKQDataEventList: ID, stacked count, type, background flag, day and
 * time lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class YKQDataEventListData
{
    public int ID;
    public int count;
    public int type;
    public int isBg;
    public List<int> dayList;
    public List<int> timeList;
    public YKQDataEventListData()
    {
    }
}

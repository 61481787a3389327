/*
 * Like the phone entry, plus stepList, which holds the story step IDs recorded so far, in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJDataMessageWeiXin
{
    public int eventID;
    public int stroyID;
    public int state;
    public List<int> stepList;
}

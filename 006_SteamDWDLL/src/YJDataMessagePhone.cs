/*
 * One phone event/story pair with its state: 0 running or 1 finished, per YJDataMessageDef.
 */
using UnityEngine;

public class YJDataMessagePhone
{
    public int eventID;
    public int stroyID;
    public int state;
}

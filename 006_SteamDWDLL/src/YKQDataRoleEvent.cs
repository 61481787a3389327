/*
 * Pairs a story ID with a skip-list ID; YKQDataRole and YKQDataRoleCopy build lists of these.
 */
using UnityEngine;

public class YKQDataRoleEvent
{
    public int stroyID;     //剧情ID
    public int skipID;      //快进列表ID
}

/*
 * Ending-state codes: 0 while in progress, -2 once the story ends.
 */
using UnityEngine;

public class YKQDataRoleDef
{
    public const int END_TYPE_NORMAL = 0;       //进行中
    public const int END_TYPE_STROY_END = -2;   //剧情结束
}

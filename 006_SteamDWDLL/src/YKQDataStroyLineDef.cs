/*
 * Story line kinds: 1 for the main line, 2 for others.
 */
using UnityEngine;

public class YKQDataStroyLineDef
{
    public const int STROY_LINE_TYPE_MAIN = 1;//主剧情
    public const int STROY_LINE_TYPE_OTHER = 2;//外剧情
}

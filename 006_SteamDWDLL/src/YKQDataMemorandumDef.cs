/*
 * Memorandum task states 0 to 3; YKQDataMemorandum.MemoranState mirrors these same values.
 */
using UnityEngine;

public class YKQDataMemorandumDef
{
    public const int STATE_RUNING = 0;      //进行中
    public const int STATE_FINISH = 1;      //完成
    public const int STATE_PRIZE = 2;      //领奖
    public const int STATE_OVER_TIME = 3;      //时间不足以完成
}

using UnityEngine;

public class YKQDataMemorandumItem
{
    public int index;   //任务索引值
    public int ID;      //任务ID
    public int needTime;//总时间
    /// <summary>
    /// This is a remaining-time value, whatever its name suggests.
    /// </summary>
    public int finishTime;//剩余时间
    public int state;//任务状态
    public int type;//任务类型
    public YKQDataMemorandumItem()
    {

    }
}

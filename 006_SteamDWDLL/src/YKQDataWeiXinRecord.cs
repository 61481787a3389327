/*
 * One stored record: an event ID plus the chosen integer values.
 */
using System.Collections.Generic;
using GameDWDLL;

public class YKQDataWeiXinRecord 
{
    public int eventID;
    public List<int> selectList;
}

/*
 * One phone record: an event ID and the selections made in it.
 */
using UnityEngine;
using System.Collections.Generic;

public class YKQDataPhoneRecord
{
    public int eventID;
    public List<int> selectList;

    public YKQDataPhoneRecord()
    {

    }
}

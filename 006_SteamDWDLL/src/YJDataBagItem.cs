/*
 * One bag entry: an item ID and the count held.
 */
using UnityEngine;

public class YJDataBagItem
{
    public int equipID;
    public int count;
}

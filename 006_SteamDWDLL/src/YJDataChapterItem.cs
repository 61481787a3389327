/*
 * One stage node's ID, unlock value and best star count.
 */
using UnityEngine;

public class YJDataChapterItem
{
    public int nodeID;
    public int unlock;
    public int star;
}

/*
 * One mail attachment: an item ID and its count.
 */
using UnityEngine;

public class YJDataMailItemEquip
{
    public int equipID;
    public int equipCount;
}

/*
 * One mail's ID, title, attached items and sbyte state code.
 */
using UnityEngine;
using System.Collections.Generic;

public class YJDataMailItem
{
    public int ID;

    public string title;

    public List<YJDataMailItemEquip> equip;

    public sbyte state;
}

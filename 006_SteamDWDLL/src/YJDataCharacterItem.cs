/*
 * Holds one character as built by YJDataCharacter, plus YJDataCharacterItemEquip for one equipment
 * slot's ID, level and exp.
 */
using UnityEngine;
using System.Collections.Generic;
public class YJDataCharacterItem
{
    public int ID;
    public int level;
    public int exp;
    public int isUnlock;
    public string skin;
    public string videoSkin;
    public List<int> labelList;
    public List<YJDataCharacterItemEquip> equipList;
}

public class YJDataCharacterItemEquip
{
    public int ID;
    public int level;
    public int exp;
}

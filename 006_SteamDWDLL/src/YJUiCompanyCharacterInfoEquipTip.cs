/*
 * Pop-up with one equipment's details. SetData moves it to the given local position and fills
 * name, description, icon, a stat line, and label icons for the given level and the next one, all
 * from the equipment config. It also draws an experience bar shown as a percentage, which needs
 * the equipment-level config for the given level. Clicking the tip closes it. Open and Close both
 * clear it and reset ID to 0; the character info panel compares that ID with a slot's ID to decide
 * whether a click closes the tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterInfoEquipTip : MonoBehaviour
{
    public Button tipBtn;
    public RawImage icon;
    public Text nameText;
    public Text valueText;
    public Text descText;
    public Text expText;
    public Image expBar;
    public List<Image> currentLabelIconList;
    public List<Image> nextLabelIconList;

    private int ID;

    public void Init()
    {
        tipBtn.onClick.AddListener(TipBtnClick);
        Close();
    }

    private void TipBtnClick()
    {
        Close();
    }

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        nameText.text = string.Empty;
        valueText.text = string.Empty;
        descText.text = string.Empty;
        expText.text = string.Empty;
        expBar.fillAmount = 0;
        if (currentLabelIconList != null)
        {
            for (int i = 0; i < currentLabelIconList.Count; i++)
            {
                currentLabelIconList[i].gameObject.SetActive(false);
            }
        }
        if (nextLabelIconList != null)
        {
            for (int i = 0; i < nextLabelIconList.Count; i++)
            {
                nextLabelIconList[i].gameObject.SetActive(false);
            }
        }
        ID = 0;
    }

    public void Open()
    {
        Clear();

        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }

    public void SetData(int _ID, int _level, int _exp, Vector3 _pos)
    {
        ID = _ID;
        transform.localPosition = _pos;

        ConfigDefYJ.YJGirlEquip data = MyGirl.configMgr.yj.GetGirlEquip(_ID);
        ConfigDefYJ.YJEquipLevel lvData = MyGirl.configMgr.yj.GetEquipLevel(_level);
        if (data != null)
        {
            nameText.text = data.name;
            descText.text = data.des;
            icon.gameObject.SetActive(true);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(data.icon);
            icon.SetNativeSize();

            // Only one stat is shown: the first positive value among acting, talent and exert, in
            // that order, from the entry matching the level. If none is positive or none matches,
            // valueText stays as it was.
            for (int i = 0; i < data.levelUpList.Count; i++)
            {
                if (data.levelUpList[i].level == _level)
                {
                    if (data.levelUpList[i].acting > 0)
                    {
                        valueText.text = "才艺值:" + data.levelUpList[i].acting.ToString();
                    }
                    else if (data.levelUpList[i].talent > 0)
                    {
                        valueText.text = "演艺值:" + data.levelUpList[i].talent.ToString();
                    }
                    else if (data.levelUpList[i].exert > 0)
                    {
                        valueText.text = "临场发挥:" + data.levelUpList[i].exert.ToString();
                    }
                    break;
                }
            }

            // Label IDs of the entry at the given level go into the current icons, and those at
            // the next level into the next icons, index for index. IDs beyond the icon count are
            // dropped.
            for (int i = 0; i < data.labelList.Count; i++)
            {
                if (data.labelList[i].level == _level)
                {
                    if (currentLabelIconList != null)
                    {
                        for (int j = 0; j < data.labelList[i].labelIDList.Count; j++)
                        {
                            if (j < currentLabelIconList.Count)
                            {
                                currentLabelIconList[j].gameObject.SetActive(true);
                                currentLabelIconList[j].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(data.labelList[i].labelIDList[j]);
                            }
                        }
                    }
                }
                else if (data.labelList[i].level == _level + 1)
                {
                    if (nextLabelIconList != null)
                    {
                        for (int j = 0; j < data.labelList[i].labelIDList.Count; j++)
                        {
                            if (j < nextLabelIconList.Count)
                            {
                                nextLabelIconList[j].gameObject.SetActive(true);
                                nextLabelIconList[j].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(data.labelList[i].labelIDList[j]);
                            }
                        }
                    }
                }
            }
        }

        if (lvData != null)
        {
            // At level 1 the raw exp is measured against the level's totalNumber. The count text
            // written first is always overwritten by a percentage below. Example: exp 30 of 60
            // gives a 0.5 bar. A clamped bar of 1 prints 100%; other values go through
            // GetNumberPointLeft.
            if (_level == 1)
            {
                expText.text = _exp.ToString() + "/" + lvData.totalNumber.ToString();
                float bar = (float)_exp / (float)lvData.totalNumber;
                if (bar > 1)
                {
                    bar = 1;
                }
                expBar.fillAmount = bar;
                if (bar == 1)
                {
                    expText.text = (bar * 100).ToString() + "%";
                }
                else
                {
                    expText.text = MyGirl.utilString.GetNumberPointLeft((bar * 100).ToString()) + "%";
                }
            }
            else if (_level > 1)
            {
                // Above level 1 the previous level's totalNumber is subtracted first. Example:
                // level 2, exp 130, level-1 totalNumber 100 and level-2 totalNumber 60 give 30 of
                // 60 and a 0.5 bar. Levels of 0 or below leave the bar and text untouched.
                ConfigDefYJ.YJEquipLevel lastLvData = MyGirl.configMgr.yj.GetEquipLevel(_level - 1);
                expText.text = (_exp - lastLvData.totalNumber).ToString() + "/" + lvData.totalNumber.ToString();
                float bar = (float)(_exp - lastLvData.totalNumber) / (float)lvData.totalNumber;
                if (bar > 1)
                {
                    bar = 1;
                }
                expBar.fillAmount = bar;
                if (bar == 1)
                {
                    expText.text = (bar * 100).ToString() + "%";
                }
                else
                {
                    expText.text = MyGirl.utilString.GetNumberPointLeft((bar * 100).ToString()) + "%";
                }
            }
        }
    }

    public int GetID()
    {
        return ID;
    }
}

/*
 * Shows a panel for using some amount of one equipment item: its name, description and owned
 * count, a preview copy of the item, and an amount field with add and reduce buttons. Init wires
 * the input and buttons and sets the amount to 1, and SetData then stores the item and fills the
 * panel. The amount lives in useCount, which the input handler and the buttons keep between 1 and
 * the owned count. On use it is sent with the item ID, and then the close callback runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEquipUsePage : MonoBehaviour
{
    public delegate void PageBtnClick();
    public PageBtnClick closeClickFun = null;
    
    public Text nameText = null;
    public Text countText = null;
    public Text descText = null;
    public InputField useInput = null;
    public Button closeBtn = null;
    public Button useBtn = null;
    public Button addBtn = null;
    public Button reduceBtn = null;
    
    Vector3 equipScale = new Vector3(0.8f, 0.8f, 0f);
    YKQUiEquipItem equipItem = null;
    const float EQUIP_X = -216f;
    const float EQUIP_Y = 113f;
    /// <summary>
    /// SetData does not reset this value, so a later SetData call shows whatever amount was left
    /// from before.
    /// </summary>
    int useCount = 0;

    YKQDataEquipItem data = null;

    public void Init()
    {
        nameText.text = string.Empty;
        countText.text = string.Empty;
        descText.text = string.Empty;

        useInput.text = string.Empty;
        useInput.onValueChanged.AddListener(UseInpuChange);
        closeBtn.onClick.AddListener(CloseBtnClick);
        useBtn.onClick.AddListener(UseBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);
        useCount = 1;
    }

    /// <summary>
    /// Clamps typed text into the amount. With 5 owned, "9" becomes 5 and "3" stays 3, while empty
    /// or unparsable text falls back to 1. A parsed zero or negative value is kept as it is, and
    /// UseBtnClick then sends nothing for it. With none owned, the field is forced to show 0 and
    /// useCount is left unchanged.
    /// </summary>
    void UseInpuChange(string _input)
    {
        if(!string.IsNullOrEmpty(_input))
        {
            if (data.count > 0)
            {
                int count = 0;
                if (int.TryParse(_input, out count))
                {
                    if (count > data.count)
                    {
                        useCount = data.count;
                    }
                    else
                    {
                        useCount = count;
                    }
                    useInput.text = useCount.ToString();
                }
                else
                {
                    if (data.count > 0)
                    {
                        useCount = 1;
                        useInput.text = useCount.ToString();
                    }
                    else
                    {
                        useInput.text = data.count.ToString();
                    }
                }
            }
            else
            {
                useInput.text = data.count.ToString();
            }
        }
        else
        {
            if (data.count > 0)
            {
                useCount = 1;
                useInput.text = useCount.ToString();
            }
            else
            {
                useInput.text = data.count.ToString();
            }
        }
    }

    void CloseBtnClick()
    {
		MyGirl.sound.PlayBtnSound();
		if (closeClickFun != null)
        {
            closeClickFun();
        }
    }

    /// <summary>
    /// The use command is sent only for a positive amount, but the close callback runs either way.
    /// </summary>
    public void UseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (useCount > 0)
        {
            MyGirl.commandMgr.ykq.UseEquip(data.ID, useCount);
        }

        if(closeClickFun != null)
        {
            closeClickFun();
        }
    }

    /// <summary>
    /// Steps up by one only while the result stays within the owned count, so with 3 owned and 3
    /// chosen nothing changes.
    /// </summary>
    void AddBtnClick()
    {
		MyGirl.sound.PlayBtnSound();
		if (data.count > 0)
        {
            if (useCount + 1 <= data.count)
            {
                useCount++;
                useInput.text = useCount.ToString();
            }
        }
    }

    /// <summary>
    /// Steps down by one but never below 1.
    /// </summary>
    void ReduceBtnClick()
    {
		MyGirl.sound.PlayBtnSound();
		if (data.count > 0)
        {
            if (useCount - 1 >= 1)
            {
                useCount--;
                useInput.text = useCount.ToString();
            }
        }
    }

    public void SetData(YKQDataEquipItem _data)
    {
        // Keeps the caller's object itself, so the input handler and buttons read its current
        // count.
        data = _data;

        ConfigDefYKQ.YKQEquip info = MyGirl.configMgr.ykq.GetEquip(_data.ID);

        if (info != null)
        {
            nameText.text = info.name;
            descText.text = info.des;
        }

        List<string> param = new List<string>();
        param.Add(_data.count.ToString());
        // The owned count is the only parameter given to the language entry.
        countText.text = MyGirl.language.ykq.Equip(2, param);

        if (data.count > 0)
        {
            useInput.text = useCount.ToString();
        }
        else
        {
            useInput.text = data.count.ToString();
        }

        if(MyGirl.sceneMgr.ykq.resources.equipItem != null)
        {
            // Each SetData call instantiates a new preview under this panel, scaled to 0.8 and
            // placed at the fixed EQUIP_X, EQUIP_Y position.
            GameObject equipObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.equipItem, gameObject.transform);
            equipObj.transform.localScale = equipScale;
            equipObj.transform.localPosition = new Vector3(EQUIP_X, EQUIP_Y, 0f);
            equipItem = equipObj.GetComponent<YKQUiEquipItem>();
            equipItem.Init();
            // Must follow Init, which turns counts on, and come before SetData, which reads the
            // flag when it writes the count label.
            equipItem.SetIsShowCount(false);
            equipItem.SetData(_data);
        }
    }
}

/*
 * Drives the dialog for using equipment from the bag, either as a plain item or as experience for
 * one character. SetData and SetExpData fill the dialog only when the bag holds at least one item
 * and the equipment config exists. They differ only in recording the character ID and the use
 * type. The add, reduce and input controls keep useCount within the bag count. UseBtnClick sends
 * the command that matches the use type and closes the dialog at once; UseComplete and UseFail
 * close it again, and UseFail also shows an error tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiEquipUse : MonoBehaviour
{
    public YJUiEquipItem equip;
    public Button closeBtn;
    public Button addBtn;
    public Button reduceBtn;
    public Button useBtn;
    public Text nameText;
    public Text countText;
    public Text descText;
    public InputField useInput;
    private int equipID;
    private int characterID;
    private int totalCount;
    private int useCount;
    /// <summary>
    /// Set to NULL by Clear, so a use click on an empty dialog sends no command.
    /// </summary>
    private UseType useType;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        useBtn.onClick.AddListener(UseBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);
        useInput.onValueChanged.AddListener(UseInputChange);
        Close();
    }

    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // With 3 in the bag, adding from 3 stays at 3; nothing happens while no item is loaded.
        if (equipID != 0 && totalCount > 0)
        {
            if (useCount + 1 <= totalCount)
            {
                useCount++;
            }
            else
            {
                useCount = totalCount;
            }
            useInput.text = useCount.ToString();
        }
    }

    private void ReduceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (equipID != 0 && totalCount > 0)
        {
            // Reducing never goes below 1.
            if (useCount - 1 >= 1)
            {
                useCount--;
            }
            else
            {
                useCount = 1;
            }
            useInput.text = useCount.ToString();
        }
    }

    private void UseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (useType == UseType.EXP)
        {
            MyGirl.commandMgr.yj.CharacterUseExpEquip(characterID, equipID, useCount);
        }
        else if (useType == UseType.NORMAL)
        {
            MyGirl.commandMgr.yj.UseEquip(equipID, useCount);
        }
        // The dialog closes right after sending, before any result arrives.
        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    /// <summary>
    /// Clamps typed text: numbers above totalCount become totalCount; negative, empty and
    /// non-numeric input become 1; and values from 0 up to totalCount are kept. For example, typing
    /// 9 with 4 in the bag writes back 4, which fires this handler again and is kept.
    /// </summary>
    private void UseInputChange(string _input)
    {
        if (!string.IsNullOrEmpty(_input))
        {
            int num = 0;
            if (int.TryParse(_input, out num))
            {
                if (num > totalCount)
                {
                    useCount = totalCount;
                }
                else if (num < 0)
                {
                    useCount = 1;
                }
                else
                {
                    useCount = num;
                }
                useInput.text = useCount.ToString();
            }
            else
            {
                useCount = 1;
                useInput.text = useCount.ToString();
            }
        }
        else
        {
            useCount = 1;
            useInput.text = useCount.ToString();
        }
    }

    public void Clear()
    {
        equipID = 0;
        characterID = 0;
        totalCount = 0;
        useCount = 0;
        nameText.text = string.Empty;
        countText.text = "0";
        descText.text = string.Empty;
        useInput.text = "1";
        useType = UseType.NULL;
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// A zero bag count or a missing config leaves the dialog cleared, with equipID 0 so the count
    /// buttons do nothing.
    /// </summary>
    public void SetData(int _equipID)
    {
        Clear();
        int bagCount = MyGirl.sceneMgr.yj.data.bag.GetItemCount(_equipID);
        if (bagCount > 0)
        {
            ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip(_equipID);
            if (equipData != null)
            {
                useType = UseType.NORMAL;
                equipID = _equipID;
                totalCount = bagCount;
                useCount = 1;
                nameText.text = equipData.name;
                countText.text = "剩余：" + totalCount.ToString() + "件";
                descText.text = equipData.des;
                useInput.text = useCount.ToString();
                equip.SetData(equipData);
            }
        }
    }

    /// <summary>
    /// Same as SetData, but marks the use as experience for _characterID so UseBtnClick sends the
    /// character command.
    /// </summary>
    public void SetExpData(int _equipID, int _characterID)
    {
        Clear();
        int bagCount = MyGirl.sceneMgr.yj.data.bag.GetItemCount(_equipID);
        if (bagCount > 0)
        {
            ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip(_equipID);
            if (equipData != null)
            {
                useType = UseType.EXP;
                characterID = _characterID;
                equipID = _equipID;
                totalCount = bagCount;
                useCount = 1;
                nameText.text = equipData.name;
                countText.text = "剩余：" + totalCount.ToString() + "件";
                descText.text = equipData.des;
                useInput.text = useCount.ToString();
                equip.SetData(equipData);
            }
        }
    }

    public void UseComplete(int _equipID, int _count)
    {
        Close();
    }

    public void UseFail(int _failRes)
    {
        Close();
        MyGirl.sceneMgr.yj.ui.errorTip.EquipUseFail(_failRes);
    }

    private enum UseType
    {
        NULL,
        NORMAL,
        EXP,
    }
}

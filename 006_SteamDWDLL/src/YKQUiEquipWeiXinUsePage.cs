/*
 * Shows a panel for using an equipment item that also needs a WeiXin text typed twice, with the
 * same amount handling as the plain use page. Init fills the titles, placeholders and a tip from
 * language entries, wires the controls and sets the amount to 1. SetData stores the item, fills
 * the name, description and owned count, and adds a preview copy of the item. On use, the amount,
 * both entries and their match are checked in turn. Only a request that passes is sent, with the
 * first entry's text, before the close callback runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEquipWeiXinUsePage : MonoBehaviour
{
    public delegate void PageBtnClick();
    public PageBtnClick closeClickFun = null;

    public Text inputWeiXinTitleText = null;
    public Text againInputWeiXinTitleText = null;
    public Text nameText = null;
    public Text countText = null;
    public Text descText = null;
    public InputField useInput = null;
    public Button closeBtn = null;
    public Button useBtn = null;
    public Button addBtn = null;
    public Button reduceBtn = null;
    public InputField weiXinText = null;
    public InputField weiXinAgainText = null;
    public Text tipText = null;

    private Vector3 equipScale = new Vector3(0.8f, 0.8f, 0.0f);
    private YKQUiEquipItem equipItem = null;
    const float EQUIP_X = -216f;
    const float EQUIP_Y = 203f;
    /// <summary>
    /// The input handler and the buttons keep this amount between 1 and the owned count, and
    /// SetData shows it without resetting it.
    /// </summary>
    private int useCount = 0;

    private YKQDataEquipItem data = null;

    public void Init()
    {
        nameText.text = string.Empty;
        countText.text = string.Empty;
        descText.text = string.Empty;

        useInput.text = string.Empty;
        weiXinText.text = string.Empty;
        // The placeholder is reached through the input field's placeholder graphic, which must
        // carry a Text component, or setting its text throws.
        Text weiXinTextPlaceholderText = weiXinText.placeholder.GetComponent<Text>();
        weiXinTextPlaceholderText.text = MyGirl.language.ykq.Equip(7);
        weiXinAgainText.text = string.Empty;
        Text weiXinAgainTextTextPlaceholderText = weiXinAgainText.placeholder.GetComponent<Text>();
        weiXinAgainTextTextPlaceholderText.text = MyGirl.language.ykq.Equip(8);

        inputWeiXinTitleText.text = MyGirl.language.ykq.Equip(7);
        againInputWeiXinTitleText.text = MyGirl.language.ykq.Equip(8);

        tipText.text = MyGirl.language.ykq.Equip(3);
        useInput.onValueChanged.AddListener(UseInpuChange);
        closeBtn.onClick.AddListener(CloseBtnClick);
        useBtn.onClick.AddListener(UseBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);
        useCount = 1;
    }

    /// <summary>
    /// Works like the plain page's amount handler. With 4 owned, typing "7" leaves 4 and typing "2"
    /// leaves 2, while empty or unparsable text gives 1. With none owned, the field shows 0 and
    /// useCount is untouched.
    /// </summary>
    void UseInpuChange(string _input)
    {
        if (!string.IsNullOrEmpty(_input))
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
    /// The checks run in order, and the first failure shows its own tip and stops: first entry
    /// empty, then second entry empty, then mismatch. The match test is an exact, case-sensitive
    /// string comparison, and a field holding only spaces counts as filled. Unlike the plain page,
    /// the panel closes only after a request is sent, and a non-positive amount does nothing beyond
    /// the sound.
    /// </summary>
    private void UseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (useCount > 0)
        {
            if (string.IsNullOrEmpty(weiXinText.text))
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Equip(4), true);
            }
            else if(string.IsNullOrEmpty(weiXinAgainText.text))
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Equip(5), true);
            }
            else if (weiXinText.text != weiXinAgainText.text)
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Equip(6), true);
            }
            else
            {
                // Only the first entry is sent, and after the match check it equals the second.
                MyGirl.commandMgr.ykq.UseWeiXinEquip(data.ID, useCount, weiXinText.text);
                if (closeClickFun != null)
                {
                    closeClickFun();
                }
            }
        }
    }

    /// <summary>
    /// Raises the amount by one only while it stays within the owned count.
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
    /// Lowers the amount by one, stopping at 1.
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
        // Stores the caller's object, so later reads of its count see the current value.
        data = _data;

        ConfigDefYKQ.YKQEquip info = MyGirl.configMgr.ykq.GetEquip(_data.ID);

        if (info != null)
        {
            nameText.text = info.name;
            descText.text = info.des;
        }

        List<string> param = new List<string>();
        param.Add(_data.count.ToString());
        countText.text = MyGirl.language.ykq.Equip(2, param);

        if (data.count > 0)
        {
            useInput.text = useCount.ToString();
        }
        else
        {
            useInput.text = data.count.ToString();
        }

        if (MyGirl.sceneMgr.ykq.resources.equipItem != null)
        {
            // Each call instantiates another preview under this panel at 0.8 scale and the fixed
            // EQUIP_X, EQUIP_Y position.
            GameObject equipObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.equipItem, gameObject.transform);
            equipObj.transform.localScale = equipScale;
            equipObj.transform.localPosition = new Vector3(EQUIP_X, EQUIP_Y, 0f);
            equipItem = equipObj.GetComponent<YKQUiEquipItem>();
            equipItem.Init();
            // Set after Init, which turns counts on, and before SetData, which writes the count
            // label.
            equipItem.SetIsShowCount(false);
            equipItem.SetData(_data);
        }
    }
}

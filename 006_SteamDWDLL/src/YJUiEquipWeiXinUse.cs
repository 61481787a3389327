/*
 * Drives the dialog for using an equipment item together with a WeChat ID that the player types
 * twice. Init wires the buttons and writes the fixed labels, the tip and the two placeholder
 * texts. SetData loads the item only when the bag holds at least one and the config exists, and
 * the count controls keep useCount between 1 and the bag count. OkBtnClick checks both ID fields
 * before sending the command. Unlike YJUiEquipUse, the dialog stays open until UseComplete or
 * UseFail closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiEquipWeiXinUse : MonoBehaviour
{
    public YJUiEquipItem equip;
    public Button closeBtn;
    public Button addBtn;
    public Button reduceBtn;
    public Button okBtn;
    public Text weixinTitleText;
    public Text weixinAgainTitleText;
    public Text nameText;
    public Text countText;
    public Text descText;
    public Text tipText;
    public InputField useInput;
    public InputField weiXinInput;
    public InputField weiXinAgainInput;
    private int equipID;
    private int totalCount;
    private int useCount;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);
        useInput.onValueChanged.AddListener(UseInputChange);
        weixinTitleText.text = "输入您的微信号：";
        weixinAgainTitleText.text = "再次输入您的微信号：";
        tipText.text = "每使用1个就可以和女主视频聊天5分钟";
        // Each ID input field needs a direct child named Placeholder that carries a Text
        // component.
        Transform weiXinPlacHolder = weiXinInput.transform.Find("Placeholder");
        Text weiXinPlacHolderText = weiXinPlacHolder.GetComponent<Text>();
        weiXinPlacHolderText.text = "输入您的微信号";
        weiXinPlacHolder = weiXinAgainInput.transform.Find("Placeholder");
        weiXinPlacHolderText = weiXinPlacHolder.GetComponent<Text>();
        weiXinPlacHolderText.text = "再次输入您的微信号";
        Close();
    }

    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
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

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Checks run in order, so only the first problem is reported: empty first ID, empty second
        // ID, then a mismatch. The comparison is exact, including case and spaces.
        if (equipID != 0 && totalCount > 0 && useCount > 0)
        {
            if (string.IsNullOrEmpty(weiXinInput.text))
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("微信号不能为空", true, true);
            }
            else if (string.IsNullOrEmpty(weiXinAgainInput.text))
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("再次输入微信号不能为空", true, true);
            }
            else if (weiXinInput.text != weiXinAgainInput.text)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("微信号与再次输入的微信号不相同", true, true);
            }
            else
            {
                // The first field's text is sent; the dialog and both fields keep their state
                // until a result closes it.
                MyGirl.commandMgr.yj.UseWeiXinEquip(equipID, useCount, weiXinInput.text);
            }
        }
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    /// <summary>
    /// Same clamping as the other use dialog: for example, typing -3 gives 1, and typing 10 with 2
    /// in the bag gives 2.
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
        totalCount = 0;
        useCount = 0;
        nameText.text = string.Empty;
        countText.text = "0";
        descText.text = string.Empty;
        useInput.text = "1";
        // Because Close calls Clear, a reopened dialog starts with both ID fields empty.
        weiXinInput.text = string.Empty;
        weiXinAgainInput.text = string.Empty;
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
    /// A zero bag count or a missing config leaves equipID 0, which makes the count buttons and OK
    /// do nothing.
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
        // Success closes the dialog and shows a fixed confirmation tip; the equipment ID and count
        // passed in are not read.
        MyGirl.sceneMgr.yj.ui.tip.Open1("颜佳接受了你的邀请", true, true);
    }

    public void UseFail(int _failRes)
    {
        Close();
        MyGirl.sceneMgr.yj.ui.errorTip.EquipUseFail(_failRes);
    }
}

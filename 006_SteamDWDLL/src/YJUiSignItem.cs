/*
 * Shows one sign-in day: the reward equipment with its amount, a day label, and a claimed or
 * unclaimed look. SetData turns the config's week and day into an absolute day number and compares
 * it with the signed day count from sign data. A click on any slot sends the sign command while
 * the sign state is TYPE_NOT_SIGN, regardless of which day the slot shows.
 */
using static ConfigDefYJ;
using UnityEngine;
using UnityEngine.UI;

public class YJUiSignItem : MonoBehaviour
{
    public Sprite normalSprite; //普通图片
    public Sprite prizeSprite;  //领取过图片

    public Button itemBtn;  //按钮
    public Image itemImg;   //图片
    public Image prizeIcon; //领取图标
    public YJUiEquipItem equipItem; //道具
    public Text dayText;    //天数文本
    public Text nameText;   //名字字体

    /// <summary>
    /// Absolute 1-based day number, set by SetData.
    /// </summary>
    private int day;    //对应中国大陆连续天数

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);
        equipItem.Init();
        Clear();
        Close();
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    private void ItemBtnClick()
    {
        if (MyGirl.sceneMgr.yj.data.sign.GetSignType() == YJDataSignDef.TYPE_NOT_SIGN)
        {
            //可领取状态
            MyGirl.commandMgr.yj.Sign();
        }
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Clear()
    {
        prizeIcon.gameObject.SetActive(false);
        equipItem.gameObject.SetActive(false);
        dayText.text = string.Empty;
        nameText.text = string.Empty;

        day = 0;
    }
    /// <summary>
    /// ui显示
    /// </summary>
    public void UpdateUi()
    {

    }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 数据获取
    /// </summary>
    /// <param name="_config"></param>
    public void SetData(YJSign _config)
    {
        if (_config != null)
        {
            YJEquip equip = MyGirl.configMgr.yj.GetEquip(_config.item);
            if (equip != null)
            {
                int signDay = MyGirl.sceneMgr.yj.data.sign.GetDay();

                // For example, week 1 and day 2 give 1*7 + 3 = 10.
                day = _config.week * 7 + (_config.day + 1);

                equipItem.SetData(equip);
                equipItem.gameObject.SetActive(true);
                nameText.text = equip.name;

                //奖励数量
                nameText.text += " x";
                nameText.text += _config.num;

                dayText.text = "第" + (_config.day + 1).ToString() + "天";
                // The slot counts as claimed once the signed count reaches this day; a count of 0
                // shows every slot as unclaimed.
                if (signDay > 0 && day <= signDay)
                {
                    //已领取过
                    itemImg.sprite = prizeSprite;
                    prizeIcon.gameObject.SetActive(true);
                }
                else
                {
                    //未领取过
                    itemImg.sprite = normalSprite;
                    prizeIcon.gameObject.SetActive(false);
                }
            }
            else
            {
                // A missing equipment config or a null row clears the texts and icons; itemImg
                // keeps its last sprite, since only SetData changes it.
                Clear();
            }
        }
        else
        {
            Clear();
        }
    }
}

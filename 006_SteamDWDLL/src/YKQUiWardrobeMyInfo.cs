/*
 * Shows the player's count of one item, plus money and diamonds, in the wardrobe, and each of the
 * three boxes opens the shop. UpdateUi reads the live counts, while Init only zeroes the texts and
 * hides the item button.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiWardrobeMyInfo : MonoBehaviour
{
    public Text equipText;
    public Button equipBtn;
    public Text moneyText;
    public Button moneyBtn;
    public Text diamondText;
    public Button diamondBtn;

    //用来衣柜显示道具数量的ID;
    private const int BUY_EQUIP_ID = 603001;

    /// <summary>
    /// 初始化;
    /// </summary>
    public void Init()
    {
        equipText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";
        equipBtn.onClick.AddListener(EquipBtnClick);
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);
        equipBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// 道具框按钮事件;
    /// </summary>
    private void EquipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Each button opens the shop with a different flag pattern and then hides the index live
        // tip.
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, false, true);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    /// <summary>
    /// 钱按钮点击事件;
    /// </summary>
    private void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    /// <summary>
    /// 钻石按钮点击事件;
    /// </summary>
    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    /// <summary>
    /// 刷新UI;
    /// </summary>
    public void UpdateUi()
    {
        var dataEquip = MyGirl.sceneMgr.ykq.data.equip.GetEquip(BUY_EQUIP_ID);
        // A missing item record shows 0 instead of leaving the old count in place.
        if (dataEquip != null)
        {
            equipText.text = dataEquip.count.ToString();
        }
        else
        {
            equipText.text = "0";
        }

        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }
}

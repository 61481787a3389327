/*
 * Shows the player's held count of one fixed equip item, plus money and diamonds, in the gallery
 * header. Init zeroes the texts and hides equipBtn; UpdateUi refreshes them from the scene's role
 * and equip data. Each button opens the shop with a different single flag set to true and then
 * calls HideTip(true) on the index live panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGalleryMyInfo : MonoBehaviour {
    public Text equipText;
    public Button equipBtn;
    public Text moneyText;
    public Button moneyBtn;
    public Text diamondText;
    public Button diamondBtn;
    /// <summary>
    /// Equip id whose held count is displayed.
    /// </summary>
    private const int BUY_EQUIP_ID = 603001;

    public void Init()
    {
        equipText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";
        equipBtn.onClick.AddListener(EquipBtnClick);
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);
        // Nothing in this class shows equipBtn again after this.
        equipBtn.gameObject.SetActive(false);
    }

    void EquipBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        MyGirl.sceneMgr.ykq.ui.shop.Show (false, false, true);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip (true);
    }

    void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        MyGirl.sceneMgr.ykq.ui.shop.Show (false, true, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip (true);
    }

    void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        MyGirl.sceneMgr.ykq.ui.shop.Show (true, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip (true);
    }

    public void UpdateUi()
    {
        // A missing equip entry is shown as "0" rather than left at its previous value.
        YKQDataEquipItem equipData = MyGirl.sceneMgr.ykq.data.equip.GetEquip (BUY_EQUIP_ID);
        if (equipData != null)
        {
            equipText.text = equipData.count.ToString ();
        } else
        {
            equipText.text = "0";
        }
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString ();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString ();
    }
}

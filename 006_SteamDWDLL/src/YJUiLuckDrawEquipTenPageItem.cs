/*
 * One equipment draw result slot. SetData looks up the reward's item config and, for an
 * equipment-type item, shows the linked girl-equipment icon. A reward that carries gold switches
 * the slot to a gold display instead. Open and Close reset every field and widget through Clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiLuckDrawEquipTenPageItem : MonoBehaviour
{
    #region ui

    public RawImage icon = null;
    public Image frameImg = null;
    public Text nameText = null;
    public Image otherIcon = null;
    public Text otherText = null;

    #endregion

    #region var

    /// <summary>
    /// Values from the last SetData; Clear sets them back to 0.
    /// </summary>
    private int equipID = 0;
    private int money = 0;
    private int girlEquipID = 0;

    #endregion

    #region Init

    public void Init()
    {
        Close();
    }

    #endregion

    #region public Fun

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        frameImg.gameObject.SetActive(false);

        nameText.text = string.Empty;
        otherText.text = string.Empty;
        otherText.gameObject.SetActive(false);
        otherIcon.gameObject.SetActive(false);

        equipID = 0;
        money = 0;
        girlEquipID = 0;
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void SetData(TalsaTo.RewardItem _data)
    {
        equipID = _data.itemid;
        money = _data.gold;
        // Reset here so the previous reward's equipment id never carries over to an item that
        // isn't an equipment type.
        girlEquipID = 0;

        ConfigDefYJ.YJEquip _config = MyGirl.configMgr.yj.GetEquip(equipID);
        if (_config != null)
        {
            // Only TYPE_EQUIP items have a girl-equipment id, taken from typevalue; other types
            // keep 0 and show no icon.
            if (_config.type == YJDataEquipDef.TYPE_EQUIP)
            {
                girlEquipID = _config.typevalue;
            }
            nameText.text = _config.name;
        }

        if (girlEquipID != 0)
        {
            icon.gameObject.SetActive(true);
            frameImg.gameObject.SetActive(true);

            ConfigDefYJ.YJGirlEquip _girlEquipConfig = MyGirl.configMgr.yj.GetGirlEquip(girlEquipID);
            if (_girlEquipConfig != null)
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_girlEquipConfig.icon);
                icon.SetNativeSize();
            }
        }
        else
        {
            icon.gameObject.SetActive(false);
        }

        // Gold overrides the item display. Any gold above 0 hides the icon and frame, shows the
        // money sprite with "x" and the amount (e.g. x500), and sets the name to the gold-coins
        // text.
        if (money > 0)
        {
            otherText.text = "x" + money;
            otherText.gameObject.SetActive(true);

            otherIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.moneyIconSprite;
            otherIcon.SetNativeSize();
            otherIcon.gameObject.SetActive(true);

            icon.gameObject.SetActive(false);
            frameImg.gameObject.SetActive(false);
            nameText.text = "金币";
        }
        else
        {
            otherText.gameObject.SetActive(false);
            otherIcon.gameObject.SetActive(false);
        }
    }

    #endregion
}

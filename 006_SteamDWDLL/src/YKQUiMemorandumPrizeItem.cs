/*
 * Shows one reward slot in the memorandum panel, with a count label and an equipment icon, and
 * opens a description tip beside the icon when the icon is clicked. Init resets and hides the slot
 * and registers the click callback, and SetData fills and shows it. When a tip opens, the
 * memorandum panel closes the tips of the other slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiMemorandumPrizeItem : MonoBehaviour
{
    public Text prizeText;
    public YKQUiEquipItem equipItem;

    /// <summary>
    /// Tip instance owned by this slot; null when no tip is open.
    /// </summary>
    private YKQUiEquipTip equipTip;

    public void Init()
    {
        prizeText.text = string.Empty;
        equipItem.Init();
        equipItem.itemClickFun = EquipItemClick;
        equipItem.SetIsShowCount(false);
        equipItem.gameObject.SetActive(false);

        ClearEquipTip();

        this.gameObject.SetActive(false);
    }

    public void SetData(int _equipID, int _count)
    {
        prizeText.text = "x" + _count;
        equipItem.gameObject.SetActive(true);

        // A fresh data object carrying only ID and count is enough for the icon to display.
        YKQDataEquipItem item = new YKQDataEquipItem();
        item.ID = _equipID;
        item.count = _count;
        equipItem.SetData(item);

        this.gameObject.SetActive(true);
    }

    public void ClearEquipTip()
    {
        if (equipTip != null)
        {
            // DestroyImmediate removes the tip at once rather than at the end of the frame.
            GameObject.DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
    }

    private void EquipItemClick(YKQUiEquipItem _equip)
    {
        ClearEquipTip();
        MyGirl.sceneMgr.ykq.ui.memorandum.ClearPrizeItemEquipTip(this);

        // If no tip prefab is loaded, clicking only closes existing tips.
        if (MyGirl.sceneMgr.ykq.resources.equipTip != null)
        {
            Vector3 pos = _equip.transform.localPosition;
            // The icon's top-left corner is found by moving half its scaled width left and half
            // its scaled height up; the tip is then offset by half its own size. Example: icon at
            // (0,0), 100×100, scale 1, tip 200×80 gives corner (-50,50) and final position
            // (50,90).
            pos.x -= _equip.GetWidth() * _equip.transform.localScale.x / 2f;
            pos.y += _equip.GetHeight() * _equip.transform.localScale.y / 2f;

            GameObject go = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.equipTip, this.transform);
            go.transform.localScale = Vector3.one;
            equipTip = go.GetComponent<YKQUiEquipTip>();
            equipTip.Init();

            ConfigDefYKQ.YKQEquip equip = MyGirl.configMgr.ykq.GetEquip(_equip.GetEquipItemData().ID);
            if (equip != null)
            {
                equipTip.SetDesc(equip.des);
            }

            pos.x += equipTip.tipImg.rectTransform.rect.width / 2f;
            pos.y += equipTip.tipImg.rectTransform.rect.height * _equip.transform.localScale.y / 2f;
            go.transform.localPosition = pos;
        }
    }
}

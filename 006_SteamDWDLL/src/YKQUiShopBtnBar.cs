/*
 * Tab bar of the shop: each button asks the shop to switch and lights its own highlight only if
 * the shop reports a change.
 */
using GameDWDLL;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShopBtnBar : MonoBehaviour
{
    public Image barImg;

    public Button rmbBtn;
    public Button diamondBtn;
    public Button equipBtn;

    public Image rmbSelectImg;
    public Image diamondSelectImg;
    public Image equipSelectImg;
    public void Init() {
        rmbBtn.onClick.AddListener(RmbBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);
        equipBtn.onClick.AddListener(EquipBtnClick);
        Clear();
    }

    private void RmbBtnClick() {
        MyGirl.sound.PlayBtnSound();
        // Highlights stay as they are when the tab was already selected and SelectRmb returns
        // false.
        if (MyGirl.sceneMgr.ykq.ui.shop.SelectRmb()) {
            rmbSelectImg.gameObject.SetActive(true);
            diamondSelectImg.gameObject.SetActive(false);
            equipSelectImg.gameObject.SetActive(false);
        }
    }

    private void DiamondBtnClick() {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.sceneMgr.ykq.ui.shop.SelectDiamond()) {
            rmbSelectImg.gameObject.SetActive(false);
            diamondSelectImg.gameObject.SetActive(true);
            equipSelectImg.gameObject.SetActive(false);
        }
    }

    private void EquipBtnClick() {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.sceneMgr.ykq.ui.shop.SelectEquip()) {
            rmbSelectImg.gameObject.SetActive(false);
            diamondSelectImg.gameObject.SetActive(false);
            equipSelectImg.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Turns off all highlights; the shop's Clear calls it along with resetting its tab.
    /// </summary>
    public void Clear() {
        rmbSelectImg.gameObject.SetActive(false);
        diamondSelectImg.gameObject.SetActive(false);
        equipSelectImg.gameObject.SetActive(false);
    }

    public void UpdateUi() {

    }

    /// <summary>
    /// Picks one tab by precedence rmb, diamond, equipment, and rmb when all are false, e.g.
    /// (false, true, true) opens diamond. It goes through the click handler, so the button sound
    /// plays too.
    /// </summary>
    public void Show(bool _rmb, bool _diamond, bool _equip) {
        if (_rmb) {
            RmbBtnClick();
        } else if (_diamond) {
            DiamondBtnClick();
        } else if (_equip) {
            EquipBtnClick();
        } else {
            RmbBtnClick();
        }
    }

    /// <summary>
    /// Width of the bar image's rect in its own local units.
    /// </summary>
    public float GetBarWidth() {
        return barImg.rectTransform.rect.width;
    }
}

/*
 * Single equipment draw result: shows the first reward in one equipment item and closes on a
 * background tap. Open and Close both close the item first.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiLuckDrawEquipOnePage : MonoBehaviour
{
    #region ui

    public Button bgBtn = null;
    public YJUiLuckDrawEquipTenPageItem equipItem = null;

    #endregion

    #region Init

    public void Init()
    {
        bgBtn.onClick.AddListener(BgBtnClick);

        equipItem.Init();
        
        Close();
    }

    #endregion

    #region btnClick

    private void BgBtnClick()
    {
        Close();
    }

    #endregion

    #region public Fun

    public void Clear()
    {
        equipItem.Close();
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

    public void SetData(TalsaTo.RewardItem[] _data)
    {
        // Only the first reward is used; a null or empty array, or a null first entry, leaves the
        // item closed.
        if (_data != null && _data.Length > 0 && _data[0] != null)
        {
            equipItem.Open();
            equipItem.SetData(_data[0]);
        }
    }

    #endregion
}

/*
 * Single girl draw result: shows the first reward in one girl item and closes on a background tap.
 * Open and Close close the item first.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiLuckDrawGirlOnePage : MonoBehaviour
{
    #region ui

    public Button bgBtn = null;
    public YJUiLuckDrawGirlTenPageItem girlItem = null;

    #endregion

    #region Init

    public void Init()
    {
        bgBtn.onClick.AddListener(BgBtnClick);

        girlItem.Init();

        Close();
    }

    #endregion

    #region btnClick

    private void BgBtnClick()
    {
        // A background tap closes the page without playing a button sound.
        Close();
    }

    #endregion

    #region public Fun

    public void Clear()
    {
        girlItem.Close();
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
        if (_data != null && _data.Length > 0)
        {
            // Only the first reward is shown, and only when both it and the item reference exist.
            if (_data[0] != null && girlItem != null)
            {
                girlItem.Open();
                girlItem.SetData(_data[0]);
            }
        }
    }

    #endregion
}

/*
 * Category tab bar for the gallery, with three buttons for the memory (HY), welfare (FL) and
 * transition (ZC) categories. Each click asks the gallery to switch category, and the highlight
 * images change only when the gallery reports a real change, so the highlight always matches the
 * list on screen. Show lights the "new" badges from video data and selects HY by default. Clear
 * hides every highlight and badge. The gallery reads GetBarWidth to pad its scroll list.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGalleryBtnBar : MonoBehaviour
{
    public Image barImg;

    public Button hyBtn;
    public Button flBtn;
    public Button zcBtn;

    public Image hySelectImg; // 選擇回憶
    public Image flSelectImg; // 選擇福利
    public Image zcSelectImg; // 選擇轉場

    public Image hyTipImg;    // 回憶 new
    public Image flTipImg;    // 福利 new
    public Image zcTipImg;    // 轉場 new

    public void Init()
    {
        hyBtn.onClick.AddListener(HyBtnClick);
        flBtn.onClick.AddListener(FlBtnClick);
        zcBtn.onClick.AddListener(ZcBtnClick);

        // Clear runs last so both highlights and badges start hidden.
        Clear();
    }

    private void HyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // If HY is already the chosen category, the gallery returns false and the highlights stay
        // as they are.
        if (MyGirl.sceneMgr.ykq.ui.gallery.SelectGalleryHY())
        {
            hySelectImg.gameObject.SetActive(true);
            flSelectImg.gameObject.SetActive(false);
            zcSelectImg.gameObject.SetActive(false);
        }
    }

    private void FlBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (MyGirl.sceneMgr.ykq.ui.gallery.SelectGalleryFL())
        {
            hySelectImg.gameObject.SetActive(false);
            flSelectImg.gameObject.SetActive(true);
            zcSelectImg.gameObject.SetActive(false);
        }
    }

    private void ZcBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (MyGirl.sceneMgr.ykq.ui.gallery.SelectGalleryZC())
        {
            hySelectImg.gameObject.SetActive(false);
            flSelectImg.gameObject.SetActive(false);
            zcSelectImg.gameObject.SetActive(true);
        }
    }

    public void Clear()
    {
        hySelectImg.gameObject.SetActive(false);
        flSelectImg.gameObject.SetActive(false);
        zcSelectImg.gameObject.SetActive(false);

        hyTipImg.gameObject.SetActive(false);
        flTipImg.gameObject.SetActive(false);
        zcTipImg.gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
    }

    public void Show()
    {
        // Badges must be checked before the default click. Show relies on the gallery having reset
        // its category to NULL so that this click rebuilds the list.
        CheckNewType();

        // 預設
        HyBtnClick();
    }

    /// <summary>
    /// The bar image's rect width, which the gallery adds as padding to a long list.
    /// </summary>
    public float GetBarWidth()
    {
        return barImg.rectTransform.rect.width;
    }

    // 檢查是否有Type下的new
    private void CheckNewType()
    {
        if (MyGirl.sceneMgr.ykq.data.viedo.IsNewType(1))   { hyTipImg.gameObject.SetActive(true);    }    // 回憶Type下有new
        if (MyGirl.sceneMgr.ykq.data.viedo.IsNewType(2))   { flTipImg.gameObject.SetActive(true);    }    // 福利Type下有new
        if (MyGirl.sceneMgr.ykq.data.viedo.IsNewType(4))   { zcTipImg.gameObject.SetActive(true);    }    // 轉場Type下有new
    }
}

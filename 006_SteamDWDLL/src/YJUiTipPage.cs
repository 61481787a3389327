/*
 * View for one tip page: it connects its buttons to the shared tip controller, which handles
 * callbacks and removal, and shows the tip text.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiTipPage : MonoBehaviour
{
    public Button okBtn;
    public Button cancelBtn;
    public Text tipText;

    public void Init()
    {
        okBtn.onClick.AddListener(OkBtnClick);

        // cancelBtn may be left unassigned for a page with a single button.
        if (cancelBtn != null)
        {
            cancelBtn.onClick.AddListener(CancelBtnClick);
        }

        tipText.text = string.Empty;
    }

    private void OkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.tip.PageOkBtnClick();
    }

    private void CancelBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.tip.PageCancelBtnClick();
    }

    public void SetData(string _tip)
    {
        tipText.text = _tip;
    }
}

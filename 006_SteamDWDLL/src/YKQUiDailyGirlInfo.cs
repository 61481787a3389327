using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游开启-日常界面-女方信息
/// </summary>
public class YKQUiDailyGirlInfo : MonoBehaviour
{
    public RawImage faceImg;//头像
    public Text charmText;//魅力
    public Button faceBtn;//头像按钮

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Shows zero until UpdateUi fills in the favor value.
        charmText.text = "0";

        faceBtn.onClick.AddListener(FaceBtnClick);//头像按钮事件添加
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void UpdateUi()
    {
        // The charm label shows the role's girlFavor value.
        charmText.text = MyGirl.sceneMgr.ykq.data.role.girlFavor.ToString();
    }

    /// <summary>
    /// 头像按钮点击
    /// </summary>
    private void FaceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.roleInfo.Show();

    }

}

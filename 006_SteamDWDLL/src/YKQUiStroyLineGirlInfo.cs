/*
 * Shows the girl's charm, read from the role's girlFavor on each UpdateUi call, and opens the role
 * info screen when the face is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiStroyLineGirlInfo : MonoBehaviour {

  public RawImage faceImg;//头像
  public Text charmText;//魅力
  public Button faceBtn;//头像按钮

	public void Init() {
    charmText.text = "0";
    faceBtn.onClick.AddListener(FaceBtnClick);
  }

  /// <summary>
  /// 更新界面
  /// </summary>
  public void UpdateUi() {
    charmText.text = MyGirl.sceneMgr.ykq.data.role.girlFavor.ToString();//魅力
  }

  #region 点击事件
  //头像点击
  private void FaceBtnClick() {
    MyGirl.sound.PlayBtnSound();
    MyGirl.sceneMgr.ykq.ui.roleInfo.Show();
  }
  #endregion

}

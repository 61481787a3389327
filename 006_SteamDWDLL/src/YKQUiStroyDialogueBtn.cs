/*
 * Shows one answer choice and acts on it when clicked. SetData stores the answer, shows its text
 * and keeps the next ID. A click plays a sound, runs the answer's result string if it has one,
 * fades in the dialogue and calls NextStroy with the answer's id and the stored next ID.
 */
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYKQ;

public class YKQUiStroyDialogueBtn : MonoBehaviour {

  public Image btnImg;
  public Text contentText;
  public Button btn;

  private YKQStoryChooseAnswer dialogueData = null;//对话数据
  private int nextID = 0;

	public void Init() {
    contentText.text = string.Empty;
    btn.onClick.AddListener(BtnClick);
  }

  //按钮点击
  private void BtnClick() {
    // A click before any SetData call with non-null data does nothing.
    if (dialogueData != null) {
      MyGirl.sound.PlayBtnSound();
      if (!string.IsNullOrEmpty(dialogueData.result)) {
        MyGirl.stringCode.Analysis(dialogueData.result);
      }
      MyGirl.sceneMgr.ykq.ui.stroy.dialogue.FadeInImmediately();
      MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(dialogueData.id,nextID);
    }
  }
 
  //设置数据
  public void SetData(YKQStoryChooseAnswer _data,int _nextID) {
    if (_data != null) {
      this.dialogueData = _data;
      this.nextID = _nextID;
      this.contentText.text = _data.text;
    }
  }

}

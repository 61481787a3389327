/*
 * Fills a guide tip box: the background takes the given size, the text area is 60 narrower and 70
 * shorter, and the click hint shows only when asked.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGuideTip : MonoBehaviour {
	public Image tipImg;//提示框背景
	public Text tipText;//提示框文本
	public Text clickTipText;//点击提示文本
	public void Init () {
		tipText.text = string.Empty;
		clickTipText.gameObject.SetActive (false);
	}

	public void SetData (float _width, float _height, string _tip, bool _isShowClickTip) {
		tipText.text = _tip;
		tipImg.rectTransform.sizeDelta = new Vector2 (_width, _height);
		tipText.rectTransform.sizeDelta = new Vector2 (_width - 60, _height - 70);
		if (_isShowClickTip) {
			clickTipText.gameObject.SetActive (true);
		} else {
			clickTipText.gameObject.SetActive (false);
		}
	}
}

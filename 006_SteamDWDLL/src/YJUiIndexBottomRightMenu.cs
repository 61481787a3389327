/*
 * Holds the index page's bottom-right day text, which Init clears. Its update, run and clear hooks
 * do nothing, and Open and Close only toggle visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiIndexBottomRightMenu : MonoBehaviour {

    public Text dayText;

    /**
     * 初始化
     */
    public void Init() {
        dayText.text = string.Empty;
	}

    /**
     * 循环
     */
    public void Run(float _time) {
		
	}

    /**
     * 清理
     */
    public void Clear() {
		
	}

    /**
     * 更新显示
     */
	public void UpdateUi() {
	}

    /**
     * 显示
     */
    public void Open() {
        this.gameObject.SetActive(true);
    }

    /**
     * 关闭
     */
    public void Close() {
        this.gameObject.SetActive(false);
    }
}

/*
 * Marks one time slot in a day column by startTime and reports its Image height once Init caches
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

/* 位置 */
public class YKQUiCalendarDayTimePos : MonoBehaviour {

	public int startTime;

	private Image img;

	// 初始化
	public void Init () {
		img = gameObject.GetComponent<Image> ();
	}

	// 获取高度
	public float GetHeight () {
		if (img != null) {
			return img.rectTransform.rect.height;
		}
		return 0;
	}
}

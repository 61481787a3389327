/*
 * A connector segment between two timeline nodes, tagged with the predecessor's event ID. Init
 * pushes the image to the first sibling slot, and Unlock swaps in lightSprite and moves it last,
 * so lit segments draw over unlit ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroyLineLine : MonoBehaviour {

	public Sprite normalSprite;
	public Sprite lightSprite;

	public Image lineImg;

	private int eventID;

	public void Init() {
		lineImg.rectTransform.SetAsFirstSibling();
	}

	public void UpdateUi() {

	}

	public void SetData(int _eventID) {
		this.eventID = _eventID;
	}

	public void SetWidth(float _width) {
		lineImg.rectTransform.sizeDelta = new Vector2(_width,lineImg.rectTransform.rect.height);
	}

	public void SetHeight(float _height) {
		lineImg.rectTransform.sizeDelta = new Vector2(lineImg.rectTransform.rect.width,_height);
	}

	public void Unlock() {
		lineImg.sprite = lightSprite;
		lineImg.rectTransform.SetAsLastSibling();
	}

	public int GetEventID() {
		return eventID;
	}

}

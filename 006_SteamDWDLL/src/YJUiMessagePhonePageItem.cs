/*
 * One row of the phone list. SetData stores the girl, event and story IDs, fills the title from
 * event config and takes the video name from the first story entry, while SetState toggles the
 * unread tip. Clicking the row either opens the phone gallery page for the heroine or plays the
 * row's video on the message video page. GetWidth and GetHeight report the background image size,
 * which the list uses for layout.
 */
using UnityEngine;
using UnityEngine.UI;

//接过的电话界面
public class YJUiMessagePhonePageItem : MonoBehaviour
{
	public Image itemImg;
	public Button itemBtn;
	public Text titleText;
	public Image tipImg;

	int girlID;
	int eventID;
	int stroyID;
	string videoName;
	int state;	//0：未阅读,1：已阅读

	//*******************************
	//public function

	public void Init()
	{
		itemBtn.onClick.AddListener (ItemBtnClick);

		titleText.text = string.Empty;
		tipImg.gameObject.SetActive (false);
	}

	void ItemBtnClick()
	{
		// For the heroine set in base config, the gallery phone page is opened in place of a
		// video.
		if (girlID == MyGirl.configMgr.yj.GetBase ().heroineID) {
			MyGirl.sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.GALLERY_PHONE);
			MyGirl.sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.MESSAGE);
		} else {
			MyGirl.sceneMgr.yj.ui.message.video.PlayVideo (videoName, girlID, eventID, stroyID, state);
		}
	}


	public void SetData(int _girlID, int _eventID, int _stroyID, int _state)
	{
		girlID = _girlID;
		eventID = _eventID;
		stroyID = _stroyID;
		SetState (_state);

		ConfigDefYJ.YJEventInfo _eventInfo = MyGirl.configMgr.yj.GetEvent (eventID);
		if (_eventInfo != null) {
			titleText.text = _eventInfo.tile;
		}

		// Story config is looked up by the story ID as a string; if nothing is found, videoName
		// keeps its previous value.
		ConfigDefYJ.YJStory[] _story = MyGirl.configMgr.yj.GetStroyInfo (_stroyID.ToString());
		if (_story != null && _story.Length > 0) {
			videoName = _story [0].video;
		}
	}

	public void SetState(int _state)
	{
		state = _state;
		// Any state other than 0 hides the unread tip.
		if (state == 0) {
			tipImg.gameObject.SetActive (true);
		} else {
			tipImg.gameObject.SetActive (false);
		}
	}

	public int GetGirlID()
	{
		return girlID;
	}

	public int GetEventID()
	{
		return eventID;
	}

	public int GetStroyID()
	{
		return stroyID;
	}

	public int GetState()
	{
		return state;
	}

	public float GetWidth()
	{
		return itemImg.rectTransform.rect.width;
	}

	public float GetHeight()
	{
		return itemImg.rectTransform.rect.height;
	}
}

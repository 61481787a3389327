/*
 * Holds the message screen: the profile bar, the tab bar, the girl list, the chat and phone pages,
 * and the video and audio players. Init initialises each child once, then hides the screen. Open
 * defaults to the WeiXin tab. Opening either tab clears every child, selects the tab on the bar,
 * then activates the screen. Close also closes both pages and ends any video playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessage : MonoBehaviour {
	public YJUiMyInfo myInfo;
    public Button backBtn;
	public YJUiMessageBtnBar btnBar;
	public YJUiMessageGirlList girlList;
	public YJUiMessageChatPage chatPage;
    public YJUiMessagePhonePage phonePage;
    public YJUiMessageVideo video;
    public YJUiMessageAudio audio;

    public void Init()
	{		
		myInfo.Init();
		// The profile bar is set up with all three item types as NULL.
		myInfo.SetData(YJUiMyInfo.MyInfoItemType.NULL,YJUiMyInfo.MyInfoItemType.NULL,YJUiMyInfo.MyInfoItemType.NULL);
        backBtn.onClick.AddListener(BackBtnClick);

		btnBar.Init();
		girlList.Init();
		chatPage.Init();
        phonePage.Init();
        video.Init();
        audio.Init();

		Close();
	}

    void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.MESSAGE);
    }

    public void Run(float _time)
	{
		
	}

	public void Clear()
	{		
        btnBar.Clear();
		girlList.Clear();
		chatPage.Clear();
        phonePage.Clear();
        video.Clear();
        audio.Clear();
    }

	public void Open()
	{
		OpenWeiXin();
	}

	public void OpenWeiXin()
	{
		Clear();		
        // Clear has just reset the bar to NULL, so this selection always takes effect even if
        // WeiXin was chosen before.
        btnBar.SelectWeiXin();
        gameObject.SetActive(true);
	}

	public void OpenPhone()
	{
		Clear();		
        btnBar.SelectPhone();
        gameObject.SetActive(true);
	}

	public void Close()
	{
		Clear();
		chatPage.Close();
        phonePage.Close();
        video.EndPlayVideo();
        gameObject.SetActive(false);
	}

    public void UpdateUi()
    {
        UpdateRoleInfo();
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }
}

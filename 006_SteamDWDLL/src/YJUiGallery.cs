/*
 * Top-level gallery page that owns the back button, the currency header and three child panels
 * (video player, tab bar, video list) and drives them as one unit. Init wires up and initializes
 * every child, then hides the page. Open and OpenPhone clear the children and select a tab, and
 * through the tab bar that rebuilds the video list. Close clears and hides the page. Unlock and
 * purchase failures are forwarded to the shared error-tip component.
 */
using UnityEngine;
using UnityEngine.UI;


//==========================================================================================
//
//  动画鉴赏
//
//==========================================================================================
public class YJUiGallery : MonoBehaviour
{
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public YJUiGalleryVideoPlay videoPlay;
    public YJUiGalleryBtnBar btnBar;
    public YJUiGalleryVideoList videoList; 

    //--------------------------------------------------------------
    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);

        myInfo.Init();
        // The header shows the EQUIP, MONEY and DIAMOND entries, and UpdateRoleInfo refreshes
        // them.
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.EQUIP, YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND);

        videoPlay.Init( this.transform.parent );
        btnBar.Init();
        videoList.Init();

		// Closing last runs Clear on children that were just initialized, so the page starts
		// hidden with an empty video list.
		Close();
	}

    //--------------------------------------------------------------
    private void BackBtnClick()
    {
		MyGirl.sound.PlayBtnSound();

		// The video data's add list is cleared on leaving, before the index page opens and this
		// page closes.
		MyGirl.sceneMgr.yj.data.video.ClearAddList();

		MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
		MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.GALLERY);
    }

    //--------------------------------------------------------------
    public void Run(float _time)
    {
    }

    //--------------------------------------------------------------
    public void Clear()
    {
        videoPlay.Clear();
        videoList.Clear();
        btnBar.Clear();
	}

    //--------------------------------------------------------------
    public void UpdateUi()
    {
        UpdateRoleInfo();
        videoList.UpdateUi();
    }

    //--------------------------------------------------------------
    public void UpdateRoleInfo()
	{
        myInfo.UpdateUi();
	}

    //--------------------------------------------------------------
    public void Open()
    {
        Clear();
        // Selecting the HY tab makes its button call videoList.Create, so the list is rebuilt
        // every time the page opens; OpenPhone does the same with the DH tab.
        btnBar.BtnSelect(YJUiGalleryBtnBar.BtnType.HY);

        this.gameObject.SetActive(true);
    }

	//--------------------------------------------------------------
	public void OpenPhone()
	{
		Clear();
		btnBar.BtnSelect(YJUiGalleryBtnBar.BtnType.DH);

		this.gameObject.SetActive(true);
	}

	//--------------------------------------------------------------
	public void Close()
	{
		Clear();

		this.gameObject.SetActive(false);
    }

    //--------------------------------------------------------------
    public void UnlockHYComplete()
    {
        MyGirl.sceneMgr.yj.ui.tip.Open1("回忆解锁成功", true, true);
    }

    //--------------------------------------------------------------
    public void UnlockHYFail(int _result)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.GalleryHYUnlockFail(_result);
    }

    //--------------------------------------------------------------
    public void BuyMomeryFail(int _result)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.GalleryBuyMomeryFail(_result);
    }
}

/*
 * Runs an activity panel: a scrolling column of buttons, one per activity item from scene data,
 * plus a page and a remote image for the selected button. Show and UpdateUi rebuild the buttons
 * and select the first one. Clear destroys them and restores the content position and size
 * captured in Init, so Init must run before either. Selecting a button whose item has no cached
 * texture starts a load through the shared loadingUrl, whose callbacks this panel installs and
 * removes. OpenEquipTip keeps at most one tip beside an equip item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiActivity : MonoBehaviour 
{
    public ScrollRect btnList;
    public RawImage urlImg;
    public Button closeBtn;
    public YKQUiActivityPage activityPage;

    /// <summary>
    /// Content position and size as laid out in the scene, captured in Init and restored by Show
    /// and Clear.
    /// </summary>
    private Vector3 btnListPos;
    private float btnListWidth;
    private float btnListHeight;

    private List<YKQUiActivityBtn> btnItemList = new List<YKQUiActivityBtn>();
    private YKQUiActivityBtn selectBtn;
    private YKQUiEquipTip equipTip;

    public void Init()
    {
        btnListPos = btnList.content.transform.localPosition;
        btnListWidth = btnList.content.rect.width;
        btnListHeight = btnList.content.rect.height;
        closeBtn.onClick.AddListener(CloseBtnClick);
        activityPage.Init();
        Hide();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
        // Turns back on the index effects that Show switched off.
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        // Hands this panel's transform to the shared wait mask and prize tip, and clears both
        // before the panel appears.
        MyGirl.sceneMgr.waitMask.SetData(transform);
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        btnList.content.localPosition = btnListPos;
        gameObject.SetActive(true);
        // With no activity items nothing is selected, and urlImg keeps whatever texture it last
        // had.
        CreateBtnListItem();

        if (btnItemList != null && btnItemList.Count > 0)
        {
            SelectBtn(btnItemList[0]);
        }
    }

    public void Hide()
    {
        // Dropping the callbacks first means a load still running finishes without calling back
        // into this panel.
        MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
        MyGirl.loadingMgr.loadingUrl.loadingFail = null;
        Clear();
        gameObject.SetActive(false);
    }

    private void Clear()
    {
        if (selectBtn != null)
        {
            selectBtn.UnSelect();
            selectBtn = null;
        }
        if (equipTip != null)
        {
            // DestroyImmediate removes objects at once, so a rebuild in the same frame does not
            // find old buttons still under the content.
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
        for (int i = 0; i < btnItemList.Count; i++)
        {
            DestroyImmediate(btnItemList[i].gameObject);
        }
        btnItemList.Clear();
        activityPage.Clear();
        btnList.content.localPosition = btnListPos;
        btnList.content.sizeDelta = new Vector2(btnListWidth, btnListHeight);
    }

    public void UpdateUi()
    {
        // Rebuilds only while visible; a hidden panel is rebuilt by the next Show anyway.
        if (gameObject.activeSelf)
        {
            Clear();
            CreateBtnListItem();
            if (btnItemList != null && btnItemList.Count > 0)
            {
                SelectBtn(btnItemList[0]);
            }
        }
    }

    /// <summary>
    /// The selected item's texture picks the path. If it is missing and the loader is idle, a load
    /// starts. Otherwise the cached texture is shown, and the callbacks are kept if it is still
    /// missing.
    /// </summary>
    public void SelectBtn(YKQUiActivityBtn _btn)
    {
        if (equipTip != null)
        {
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
        if (selectBtn != null)
        {
            selectBtn.UnSelect();
        }
        selectBtn = _btn;
        selectBtn.Select();
        activityPage.SetData(selectBtn.GetActivityData().ID);

        if (selectBtn.GetActivityData().imgTexture == null && !MyGirl.loadingMgr.loadingUrl.IsLoading())
        {
            MyGirl.loadingMgr.loadingUrl.loadingComplete = new LoadingUrl.LoadingFunction(UrlLoadingComplete);
            MyGirl.loadingMgr.loadingUrl.loadingFail = new LoadingUrl.LoadingFunction(UrlLoadingFail);
            MyGirl.loadingMgr.loadingUrl.StartLoadingTexture(selectBtn.GetActivityData().imgUrl);
        }
        else
        {
            // waiting is true only when the loader is busy with another request. When that load
            // finishes, UrlLoadingComplete or UrlLoadingFail sees a different URL and starts the
            // load for this selection.
            bool waiting = selectBtn.GetActivityData().imgTexture == null;
            MyGirl.loadingMgr.loadingUrl.loadingComplete = waiting ? new LoadingUrl.LoadingFunction(UrlLoadingComplete) : null;
            MyGirl.loadingMgr.loadingUrl.loadingFail = waiting ? new LoadingUrl.LoadingFunction(UrlLoadingFail) : null;
            // A null texture here blanks the image until a load succeeds.
            urlImg.texture = selectBtn.GetActivityData().imgTexture;
        }
    }

    private void UrlLoadingComplete(Texture _texture, string _url)
    {
        // A matching URL means the result belongs to the selection. It is saved into the activity
        // data, and the button re-reads its item so later selections use the cached texture.
        if (selectBtn != null && selectBtn.GetActivityData().imgUrl == _url)
        {
            MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
            MyGirl.loadingMgr.loadingUrl.loadingFail = null;
            MyGirl.sceneMgr.ykq.data.activity.SaveUrlImg(_texture, selectBtn.GetActivityData().ID);
            selectBtn.UpdateData();
            urlImg.texture = selectBtn.GetActivityData().imgTexture;
        }else if(selectBtn != null && selectBtn.GetActivityData().imgTexture == null)
        {
            MyGirl.loadingMgr.loadingUrl.StartLoadingTexture(selectBtn.GetActivityData().imgUrl);
        }
    }

    private void UrlLoadingFail(Texture _texture, string _url)
    {
        // Both arguments null is treated as no result and ignored, leaving the callbacks
        // installed.
        if (_texture == null && _url == null)
        {
            return;
        }
        // A failure for the selected URL only detaches the callbacks. No retry is made, and the
        // image stays blank.
        if (selectBtn != null && selectBtn.GetActivityData().imgUrl == _url)
        {
            MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
            MyGirl.loadingMgr.loadingUrl.loadingFail = null;
        }
        else if (selectBtn != null && selectBtn.GetActivityData().imgTexture == null)
        {
            MyGirl.loadingMgr.loadingUrl.StartLoadingTexture(selectBtn.GetActivityData().imgUrl);
        }
    }

    /// <summary>
    /// Stacks buttons downward from the content top, each at x equal to the content width. Buttons
    /// 80 high land at y 0, -80 and -160. Whenever the running height sum exceeds the content's
    /// current height, sizeDelta is set to that sum, so short lists keep the original size.
    /// </summary>
    public void CreateBtnListItem()
    {
        if (MyGirl.sceneMgr.ykq.resources.activityBtnItem != null)
        {
            List<YKQDataActivityItem> list = MyGirl.sceneMgr.ykq.data.activity.GetActivityList();
            if (list != null && list.Count > 0)
            {
                float height = 0;
                float posY = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    // Nothing is created if the prefab is missing or the activity list is null or
                    // empty.
                    GameObject btnItem = Instantiate(MyGirl.sceneMgr.ykq.resources.activityBtnItem, btnList.content.transform);
                    btnItem.transform.localScale = Vector3.one;
                    YKQUiActivityBtn btnItemCompont = btnItem.GetComponent<YKQUiActivityBtn>();
                    btnItemCompont.Init();
                    btnItemCompont.SetData(list[i]);
                    btnItemList.Add(btnItemCompont);
                    btnItem.transform.localPosition = new Vector3(btnList.content.rect.width, posY);
                    posY -= btnItemCompont.GetBtnHeight();

                    height += btnItemCompont.GetBtnHeight();
                    if (height > btnList.content.rect.height)
                    {
                        btnList.content.sizeDelta = new Vector2(btnListWidth, height);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces any open tip. The position starts at the item's top-left corner: centre minus half
    /// the scaled width, plus half the scaled height. It then shifts right by half the tip image
    /// width. An item at (100,50), sized 80x60 at scale 1, with a 200-wide tip gives (160,80).
    /// </summary>
    public void OpenEquipTip(YKQUiEquipItem _equip)
    {
        if (_equip != null)
        {
            if (equipTip != null)
            {
                DestroyImmediate(equipTip.gameObject);
                equipTip = null;
            }
            if (MyGirl.sceneMgr.ykq.resources.equipTip != null)
            {
                Vector3 pos = _equip.transform.localPosition;
                pos.x = pos.x - (_equip.GetWidth() * _equip.transform.localScale.x) / 2;
                pos.y = pos.y + (_equip.GetHeight() * _equip.transform.localScale.y) / 2;
                // Parented like the item, so the item's local position is valid for the tip.
                GameObject tipObj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipTip, _equip.transform.parent);
                tipObj.transform.localScale = Vector3.one;
                equipTip = tipObj.GetComponent<YKQUiEquipTip>();
                equipTip.Init();

                ConfigDefYKQ.YKQEquip configData = MyGirl.configMgr.ykq.GetEquip(_equip.GetEquipItemData().ID);
                if (configData != null)
                {
                    // Without a config entry, the tip shows no description.
                    equipTip.SetDesc(configData.des);
                }

                pos.x = pos.x + equipTip.tipImg.rectTransform.rect.width / 2;
                tipObj.transform.localPosition = pos;
            }
        }
    }
}

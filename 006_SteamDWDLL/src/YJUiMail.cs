/*
 * Builds the mail list panel: on opening it clears itself, then creates one list item per mail
 * from the mail data store and stacks the items down the scroll content. Init must run first,
 * because it caches the content's starting position and size, and Clear restores them before every
 * rebuild. The buttons collect mail IDs and pass them to the command manager's DelMail or GetMail.
 * The read page child is initialised with this panel and closed whenever it clears. UpdateUi
 * rebuilds the list only while the panel is active, and UpdateState refreshes the existing items
 * in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiMail : MonoBehaviour {
    public YJUiMailListItem mailItemPrefab;
    public Button closeBtn;
    public Button delAllBtn;
    public Button getAllBtn;
    public Button delBtn;
    public ScrollRect itemScroll;
    public YJUiMailReadPage readPage;

    /// <summary>
    /// Rows currently instantiated under the scroll content; Clear destroys them and empties this
    /// list.
    /// </summary>
    private List<YJUiMailListItem> itemList = new List<YJUiMailListItem>();
    /// <summary>
    /// Starting content position and size, captured once in Init so each rebuild starts at the top
    /// with the original size.
    /// </summary>
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        delAllBtn.onClick.AddListener(DelAllBtnClick);
        getAllBtn.onClick.AddListener(GetAllBtnClick);
        delBtn.onClick.AddListener(DelBtnClick);

        // Cached before any items exist, because CreateMail can later enlarge the content.
        scrollPos = itemScroll.content.localPosition;
        scrollWidth = itemScroll.content.rect.width;
        scrollHeight = itemScroll.content.rect.height;

        readPage.Init();

        // Close runs Clear and hides the panel, so it starts empty and inactive.
        Close();
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.MAIL);
    }

    void DelAllBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Sends every mail ID whatever its state; nothing is sent when the list is null or empty.
        List<YJDataMailItem> list = MyGirl.sceneMgr.yj.data.mail.GetMailList();
        if (list != null && list.Count > 0)
        {
            List<int> mailIDList = new List<int>();
            for (int i=0;i<list.Count;i++)
            {
                mailIDList.Add(list[i].ID);
            }

            MyGirl.commandMgr.yj.DelMail(mailIDList);
        }
    }

    void GetAllBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        List<YJDataMailItem> list = MyGirl.sceneMgr.yj.data.mail.GetMailList();
        if (list != null && list.Count > 0)
        {
            List<int> mailIDList = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only mails below STATE_GET are included; if all were collected, GetMail still
                // receives an empty list.
                if (list[i].state < YJDataMailDef.STATE_GET)
                {
                    mailIDList.Add(list[i].ID);
                }
            }

            MyGirl.commandMgr.yj.GetMail(mailIDList);
        }

    }

    void DelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Gathers the IDs of rows whose select toggle is on; DelMail is called even with an empty
        // list.
        List<int> mailIDList = new List<int>();
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].IsSelect())
            {
                mailIDList.Add(itemList[i].GetMailID());
            }
        }

        MyGirl.commandMgr.yj.DelMail(mailIDList);
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        // Resets the scroll position and size so a shorter list is not left scrolled or oversized.
        itemScroll.content.localPosition = scrollPos;
        itemScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);
        for (int i=0;i<itemList.Count;i++)
        {
            // DestroyImmediate removes the old rows at once, before Open or UpdateUi rebuilds the
            // list.
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        readPage.Close();
    }

    public void UpdateUi()
    {
        // A hidden panel is not rebuilt here; it rebuilds on its next Open.
        if (gameObject.activeSelf == true)
        {
            Clear();

            CreateMail();
        }
    }

    /// <summary>
    /// Re-reads each row's state without recreating rows, so scroll position and selections
    /// survive.
    /// </summary>
    public void UpdateState()
    {
        for (int i=0;i<itemList.Count;i++)
        {
            itemList[i].UpdateUi();
        }
    }

    public void Open()
    {
        Clear();

        gameObject.SetActive(true);
        CreateMail();
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    void CreateMail()
    {
        List<YJDataMailItem> list = MyGirl.sceneMgr.yj.data.mail.GetMailList();
        if (mailItemPrefab != null && list != null && list.Count > 0)
        {
            // Rows are centred in the cached width and step down by item height plus 10. Example:
            // with a height of 80, rows sit at y 0, -90 and -180, and three rows add 270 to
            // height.
            float itemWidth = mailItemPrefab.GetWidth();
            float itemHeight = mailItemPrefab.GetHeight();
            float posY = 0f;
            float space = 10f;
            float height = 0f;
            for (int i=0;i< list.Count;i++)
            {
                GameObject obj = GameObject.Instantiate(mailItemPrefab.gameObject, itemScroll.content.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(scrollWidth / 2 - itemWidth / 2, posY, 0);
                YJUiMailListItem item = obj.GetComponent<YJUiMailListItem>();
                item.Init();
                item.SetData(list[i]);

                itemList.Add(item);

                posY -= (itemHeight + space);
                height += (itemHeight + space);
            }

            // Content only grows; after Clear its height is the cached one, so a short list keeps
            // the original size.
            if (height > itemScroll.content.rect.height)
            {
                itemScroll.content.sizeDelta = new Vector2(scrollWidth, height);
            }
        }
    }


}

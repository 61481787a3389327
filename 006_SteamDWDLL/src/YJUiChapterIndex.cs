/*
 * Runs the chapter selection screen. Init sets up the back button, the money and diamond info bar
 * and the map, records the starting scroll content positions and sizes, and creates one button per
 * main chapter config. Open clears, shows and refreshes the screen, then selects the first chapter
 * button. SelectChapter shows the map for the chosen chapter with its title image and heart count.
 * Clear puts both scroll views back at their recorded positions and hides the map and title.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYJ;

public class YJUiChapterIndex : MonoBehaviour
{
    public YJUiChapterBtn btnPrefab;
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public Text heartText;
    public RawImage titleImg;
    public YJUiChapterMap map;
    public ScrollRect btnScroll;
    public ScrollRect mapScroll;


    /// <summary>
    /// Starting positions of the scroll contents, recorded in Init, which Clear and SelectChapter
    /// restore. btnScrollWidth is reused as the width when CreateBtnList enlarges the button
    /// content.
    /// </summary>
    private Vector3 btnScrollPos;
    private float btnScrollWidth;
    private float btnScrollHeight;

    private Vector3 mapScrollPos;
    private float mapScrollWidth;
    private float mapScrollHeight;

    /// <summary>
    /// 章节按钮列表
    /// </summary>
    private List<YJUiChapterBtn> chapterBtnList = new List<YJUiChapterBtn>();



    #region Default

    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);

        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);

        map.Init();

        // Read before CreateBtnList adds buttons and possibly resizes the content, so these are
        // the original values.
        btnScrollPos = btnScroll.content.localPosition;
        btnScrollWidth = btnScroll.content.rect.width;
        btnScrollHeight = btnScroll.content.rect.height;

        mapScrollPos = mapScroll.content.localPosition;
        mapScrollWidth = mapScroll.content.rect.width;
        mapScrollHeight = mapScroll.content.rect.height;

        CreateBtnList();
        // Clear after creating the buttons leaves the map and title hidden and the heart text at
        // "0/0" until Open is called.
        Clear();
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // The index page is opened before the chapter page is closed.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.CHAPTER);
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        btnScroll.content.localPosition = btnScrollPos;
        mapScroll.content.localPosition = mapScrollPos;
        mapScroll.gameObject.SetActive(false);

        titleImg.gameObject.SetActive(false);
        heartText.text = "0/0";
    }

    public void UpdateUi()
    {
        UpdateRoleInfo();
        map.UpdateUi();

        for (int i = 0; i < chapterBtnList.Count; i++)
        {
            chapterBtnList[i].UpdateUi();
        }

        UpdateHeartText();
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    private void UpdateHeartText()
    {
        // Stars earned in the chapter currently on the map, over three per node. A chapter with 8
        // nodes and 5 stars earned shows "5/24". Without a main chapter config, the maximum is
        // fixed at 30.
        int _star = MyGirl.sceneMgr.yj.data.chapter.GetStar(this.map.GetChapter());
        YJChapterMain _chapterMain = MyGirl.configMgr.yj.GetChapterMain(this.map.GetChapter());
        if (_chapterMain  != null)
        {
            heartText.text = _star.ToString() + "/" + (_chapterMain.nodeList.Count * 3).ToString();
        }
        else
        {
            heartText.text =  _star.ToString() + "/" + 30;
        }
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
        UpdateUi();

        // Selecting the first button shows its map as soon as the screen opens; with no buttons
        // the map stays hidden from Clear.
        if (chapterBtnList != null && chapterBtnList.Count > 0 && chapterBtnList[0] != null)
        {
            SelectChapter(chapterBtnList[0]);
        }
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void SelectChapter(YJUiChapterBtn _btn)
    {
        if (_btn != null)
        {
            mapScroll.gameObject.SetActive(true);
            // Resets the map scroll, so a newly picked chapter is shown from its start.
            mapScroll.content.localPosition = mapScrollPos;
            map.SetData(_btn.GetChapter());
            YJChapterMain _chapterMain = MyGirl.configMgr.yj.GetChapterMain(_btn.GetChapter());
            if (_chapterMain != null)
            {
                titleImg.gameObject.SetActive(true);
                titleImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_chapterMain.chaptertitleicon);
            }
            else
            {
                titleImg.gameObject.SetActive(false);
            }

            // Must come after map.SetData, because UpdateHeartText reads the chapter back from the
            // map through GetChapter.
            UpdateHeartText();
        }

    }


    #endregion

    /// <summary>
    /// 创建编队列表
    /// </summary>
    private void CreateBtnList()
    {
        List<YJChapterMain> _list = MyGirl.configMgr.yj.GetChapterMainList();
        if (_list != null && _list.Count > 0 && btnPrefab != null)
        {
            // Buttons are stacked downward from y 0, each step being the button height plus 5.
            // Three buttons 100 high sit at y 0, -105 and -210, with _size 315. The content is
            // made that tall only when _size exceeds its current height.
            float _y = 0;
            float _space = 5f;
            float _size = 0;

            for (int i = 0; i < _list.Count; i++)
            {
                GameObject _go = GameObject.Instantiate(btnPrefab.gameObject, btnScroll.content.transform);
                _go.transform.localScale = Vector3.one;
                _go.transform.localPosition = new Vector3(0, _y, 0);
                YJUiChapterBtn _chapterBtn = _go.GetComponent<YJUiChapterBtn>();
                _chapterBtn.Init();
                _chapterBtn.SetData(_list[i].chapter);
                chapterBtnList.Add(_chapterBtn);

                _y -= _chapterBtn.GetHeight() + _space;
                _size += _chapterBtn.GetHeight() + _space;
            }
            if (_size > btnScroll.content.rect.height)
            {
                btnScroll.content.sizeDelta = new Vector2(btnScrollWidth, _size);
            }
        }
    }
}

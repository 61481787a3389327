/*
 * Paged equipment bag that shows the player's equipment as a 4x2 page of cells built from the
 * bagGrid prefab under gridMask, with next and previous buttons that slide a new page in while the
 * old one slides out. startIndex is the equip index of the first cell, and Run, given elapsed time
 * by its caller, advances every cell, destroys cells flagged for deletion and clears isGridMoving
 * once none is moving, which unlocks paging. Show resets and rebuilds the page, and Hide and the
 * back button close it. GridSelect keeps a single selected cell, and equip use pages are
 * instantiated on request and destroyed when closed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiBag : MonoBehaviour
{
    public Button nextBtn;
    public Button previousBtn;
    public Button backBtn;
    public Image gridMask;
    public Text noText;

    /// <summary>
    /// Equip index of the first cell on the current page; it only changes by GRID_NUM or resets to
    /// 0, so it stays a multiple of 8, e.g. 0, 8, 16.
    /// </summary>
    private int startIndex;
    private List<YKQUiBagGrid> gridList = new List<YKQUiBagGrid> { };
    private const int COL = 4;
    private const int ROW = 2;
    private const int GRID_NUM = COL * ROW;
    /// <summary>
    /// Gap in local units between neighbouring cells, both across and down.
    /// </summary>
    private const float GRID_SPACE = 10;
    /// <summary>
    /// Local position of the top-left cell on a resting page; set in Init only when the bagGrid
    /// resource exists.
    /// </summary>
    private float gridStartX;
    private float gridStartY;
    /// <summary>
    /// True while a page slide runs, and from Clear or UpdateUi until the next Run; while it is
    /// true the page buttons ignore clicks.
    /// </summary>
    private bool isGridMoving;

    /// <summary>
    /// The single selected cell; unselected and cleared whenever the cells are rebuilt or paged.
    /// </summary>
    private YKQUiBagGrid currentGrid;

    public YKQUiEquipUsePage equipUsePage;            //装备使用界面
    private YKQUiEquipWeiXinUsePage equipWeiXinUsePage;            //微信装备使用界面

    public void Init()
    {
        nextBtn.onClick.AddListener(NextBtnClick);
        previousBtn.onClick.AddListener(PreviousBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);
        noText.text = MyGirl.language.ykq.Bag(1);
        noText.gameObject.SetActive(false);
        startIndex = 0;
        if (MyGirl.sceneMgr.ykq.resources.bagGrid != null)
        {
            // Centres four columns on x = 0: with a 100-wide cell the pitch is 110, the start is
            // -165 and the columns sit at -165, -55, 55 and 165.
            gridStartX = -(GRID_SPACE + MyGirl.sceneMgr.ykq.resources.bagGrid.GetWidth()) * 1.5f;
            // Places the two rows half a pitch above and below the previous button's y, e.g. a
            // 100-high cell puts them at buttonY + 55 and buttonY - 55.
            gridStartY = previousBtn.transform.localPosition.y + (GRID_SPACE + MyGirl.sceneMgr.ykq.resources.bagGrid.GetHeight()) * 0.5f;
        }
        Hide();
    }

    private void NextBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        int totalSize = MyGirl.sceneMgr.ykq.data.equip.GetEquipListCount();
        // A next page exists only if its first index is still inside the list: with 9 equips and
        // startIndex 0, 8 <= 8 passes and the new page shows index 8 in its first cell; with 8
        // equips, 8 <= 7 fails.
        if (totalSize > 0 &&  startIndex + GRID_NUM <= totalSize - 1 && !isGridMoving)
        {
            if (currentGrid != null)
            {
                currentGrid.UnSelect();
            }
            currentGrid = null;

            isGridMoving = true;
            startIndex += GRID_NUM;
            // New cells start just off the right side: with pitch 110, startX = 110 * 5 / 2 = 275,
            // and every cell, old and new, moves left by 275 - (-165) = 440 so the new page lands
            // at the resting position.
            float startX = (GRID_SPACE + MyGirl.sceneMgr.ykq.resources.bagGrid.GetWidth()) * (COL + 1) / 2;
            for (int i = 0; i < gridList.Count; i++)
            {
                // Only the outgoing cells get this flag, because it is set before CreateGrid adds
                // the new ones; Run destroys a cell once its IsDel reports true.
                gridList[i].SetIsMoveDel(true);
            }
            CreateGrid(startX);
            for (int i = 0; i < gridList.Count; i++)
            {
                gridList[i].MoveLeft(startX - gridStartX);
            }
        }
    }

    private void PreviousBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        int totalSize = MyGirl.sceneMgr.ykq.data.equip.GetEquipListCount();
        // A previous page exists whenever startIndex is at least GRID_NUM.
        if (totalSize > 0 &&  startIndex - GRID_NUM >= 0 && !isGridMoving)
        {
            if (currentGrid != null)
            {
                currentGrid.UnSelect();
            }
            currentGrid = null;

            isGridMoving = true;
            startIndex -= GRID_NUM;
            // New cells start one page width to the left of the resting position, e.g. -165 - 440
            // = -605, and every cell moves right by 440.
            float startX = gridStartX - (GRID_SPACE + MyGirl.sceneMgr.ykq.resources.bagGrid.GetWidth()) * COL;
            for (int i = 0; i < gridList.Count; i++)
            {
                gridList[i].SetIsMoveDel(true);
            }
            CreateGrid(startX);
            for (int i = 0; i < gridList.Count; i++)
            {
                gridList[i].MoveRight(Mathf.Abs(startX - gridStartX));
            }
        }
    }

    /// <summary>
    /// Restarts the index background video, closes and resets the bag, then has the live, guide and
    /// menu parts refresh and turns back on the two button effects that Show turned off.
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Hide();
        Clear();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    public void Run(float _time)
    {
        if (gridList != null)
        {
            bool isMoving = false;
            // Iterates backwards so RemoveAt does not skip the cell after a removed one;
            // isGridMoving is then recomputed from the cells that remain.
            for (int i = gridList.Count - 1; i >= 0; i--)
            {
                gridList[i].Run(_time);
                if (gridList[i].IsDel())
                {
                    DestroyImmediate(gridList[i].gameObject);
                    gridList.RemoveAt(i);
                    continue;
                }
                if (gridList[i].IsMoving())
                {
                    isMoving = true;
                }
            }
            isGridMoving = isMoving;
        }
    }

    /// <summary>
    /// Order matters: prizeTip is pointed at this panel before it is cleared, Clear returns to page
    /// 0, and the object is activated before UpdateUi, which does nothing while inactive.
    /// </summary>
    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(this.transform);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        Clear();
        this.gameObject.SetActive(true);
        UpdateUi();
    }

    /// <summary>
    /// Destroys any open equip use page and deactivates the panel; cells and paging state are left
    /// for Clear.
    /// </summary>
    public void Hide()
    {
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        if (equipUsePage != null)
        {
            DestroyImmediate(equipUsePage.gameObject);
            equipUsePage = null;
        }
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the current page from scratch, discarding every cell and the selection.
    /// </summary>
    public void UpdateUi()
    {
        if (this.gameObject.activeSelf)
        {
            isGridMoving = true;
            if (currentGrid != null)
            {
                currentGrid.UnSelect();
            }
            currentGrid = null;
            for (int i = 0; i < gridList.Count; i++)
            {
                DestroyImmediate(gridList[i].gameObject);
            }
            gridList.Clear();
            int totalSize = MyGirl.sceneMgr.ykq.data.equip.GetEquipListCount();
            if (totalSize > 0)
            {
                nextBtn.gameObject.SetActive(true);
                previousBtn.gameObject.SetActive(true);
                noText.gameObject.SetActive(false);
                // If equips were removed so the current page starts past the end, step back one
                // page, e.g. 8 equips with startIndex 8 gives 8 > 7 and moves to 0. It steps back
                // by one page only.
                if (startIndex > 0)
                {
                    if (startIndex > totalSize - 1)
                    {
                        startIndex -= GRID_NUM;
                    }
                }
            }
            else
            {
                nextBtn.gameObject.SetActive(false);
                previousBtn.gameObject.SetActive(false);
                noText.gameObject.SetActive(true);
            }
            // Cells are created even with an empty bag, in which case noText is also shown.
            CreateGrid(gridStartX);
        }
    }

    /// <summary>
    /// Returns to page 0, destroys all cells, drops the selection and closes both use pages.
    /// isGridMoving stays true until Run finds no moving cells.
    /// </summary>
    public void Clear()
    {
        startIndex = 0;
        isGridMoving = true;
        for (int i = 0; i < gridList.Count; i++)
        {
            DestroyImmediate(gridList[i].gameObject);
        }
        gridList.Clear();

        if (currentGrid != null)
        {
            currentGrid.UnSelect();
        }
        currentGrid = null;
        CloseEquipUsePage();
        CloseEquipWeiXinUsePage();
    }

    /// <summary>
    /// Selecting the cell that is already selected changes nothing but still runs the guide check;
    /// a null cell is ignored.
    /// </summary>
    public void GridSelect(YKQUiBagGrid _grid)
    {
        if (_grid != null)
        {
            if (currentGrid == null)
            {
                currentGrid = _grid;
                currentGrid.Select();
            }
            else if (currentGrid != _grid)
            {
                currentGrid.UnSelect();
                currentGrid = _grid;
                currentGrid.Select();
            }
            MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        }
    }

    /// <summary>
    /// Only equips whose config mode is 2, and only while the prefab is loaded, get a use page
    /// placed at this panel's centre; other equips show their config description as a tip, and an
    /// unknown ID does nothing.
    /// </summary>
    public void CreateEquipUsePage(YKQDataEquipItem _data)
    {
        ConfigDefYKQ.YKQEquip config = MyGirl.configMgr.ykq.GetEquip(_data.ID);
        if (config != null)
        {
            if (config.mode == 2 && MyGirl.sceneMgr.ykq.resources.equipUsePage != null)
            {
                GameObject obj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipUsePage, this.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                equipUsePage = obj.GetComponent<YKQUiEquipUsePage>();
                equipUsePage.Init();
                equipUsePage.closeClickFun = CloseEquipUsePage;
                equipUsePage.SetData(_data);
                MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
            }
            else
            {
                MyGirl.sceneMgr.tip.OpenTip(config.des);
            }
        }
    }

    private void CloseEquipUsePage()
    {
        if (equipUsePage != null)
        {
            DestroyImmediate(equipUsePage.gameObject);
            equipUsePage = null;
        }
    }

    public YKQUiEquipUsePage GetEquipUsePage()
    {
        return equipUsePage;
    }

    /// <summary>
    /// Same rules as CreateEquipUsePage, using the WeiXin prefab and without the guide check.
    /// </summary>
    public void CreateEquipWeiXinUsePage(YKQDataEquipItem _data)
    {
        ConfigDefYKQ.YKQEquip config = MyGirl.configMgr.ykq.GetEquip(_data.ID);
        if (config != null)
        {
            if (config.mode == 2 && MyGirl.sceneMgr.ykq.resources.equipWeiXinUsePage != null)
            {
                GameObject obj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipWeiXinUsePage, this.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                equipWeiXinUsePage = obj.GetComponent<YKQUiEquipWeiXinUsePage>();
                equipWeiXinUsePage.Init();
                equipWeiXinUsePage.closeClickFun = CloseEquipWeiXinUsePage;
                equipWeiXinUsePage.SetData(_data);
            }
            else
            {
                MyGirl.sceneMgr.tip.OpenTip(config.des);
            }
        }
    }

    private void CloseEquipWeiXinUsePage()
    {
        if (equipWeiXinUsePage != null)
        {
            DestroyImmediate(equipWeiXinUsePage.gameObject);
            equipWeiXinUsePage = null;
        }
    }

    /// <summary>
    /// Lays out GRID_NUM cells row by row from (_gridStartX, gridStartY), giving them consecutive
    /// indices from startIndex, always a full page whatever the equip count. x goes back to
    /// _gridStartX after the last column, and y drops by one cell height plus the gap.
    /// </summary>
    private void CreateGrid(float _gridStartX)
    {
        if (MyGirl.sceneMgr.ykq.resources.bagGrid != null)
        {
            float x = _gridStartX;
            float y = gridStartY;
            int curIndex = startIndex;
            for (int r = 0; r < ROW; r++)
            {
                for (int c = 0; c < COL; c++)
                {
                    GameObject obj = Instantiate(MyGirl.sceneMgr.ykq.resources.bagGrid.gameObject, this.gridMask.transform);
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = new Vector3(x, y, 0);
                    YKQUiBagGrid grid = obj.GetComponent<YKQUiBagGrid>();
                    grid.Init(curIndex);
                    gridList.Add(grid);
                    curIndex++;
                    x += grid.GetWidth() + GRID_SPACE;
                    if (c == COL - 1)
                    {
                        x = _gridStartX;
                        y -= grid.GetHeight() + GRID_SPACE;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the first cell in the list, or null when there are none; during a slide this is an
    /// outgoing cell, since new cells are appended after the old ones.
    /// </summary>
    public YKQUiBagGrid GetFirstGrid()
    {
        if (gridList != null && gridList.Count > 0)
        {
            return gridList[0];
        }
        return null;
    }
}

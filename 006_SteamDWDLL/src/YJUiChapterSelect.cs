/*
 * Holds up to three chosen character IDs for one chapter node and submits them to the chapter
 * command. Open and Close both reset the selection through Clear, so SetData must run after Open,
 * or the node ID goes back to 0. The add buttons and the slot cards only hide this panel with
 * SetActive, which keeps the picks, and then open the character picker. Picks come back through
 * SelectCharacter, which makes every change to the list and refreshes both the picker and the
 * slots. QuickBtnClick fills the list automatically, and OkBtnClick sends the node and the list
 * once exactly three are held.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterSelect : MonoBehaviour
{
    public Button closeBtn;
    public Button okBtn;
    public Button quickBtn;
    public List<Button> addBtnList;
    public List<Image> labelList;
    public List<YJUiChapterSelectItem> selectItemList;

    /// <summary>
    /// Exact number of IDs that OkBtnClick requires and the cap that SelectCharacter enforces;
    /// GetSelectCharacterMax exposes it to other screens.
    /// </summary>
    private const int SELECT_CHARACTER_MAX = 3;
    /// <summary>
    /// Selected IDs in pick order; UpdateUi maps indexes 0 to 2 onto the slot items, and
    /// GetSelectCharacterIDList hands out this same list object rather than a copy.
    /// </summary>
    private List<int> selectCharacterIDList = new List<int>();
    /// <summary>
    /// Chapter node set by SetData and sent along with the picks; Clear resets it to 0.
    /// </summary>
    private int nodeID = 0;

    /// <summary>
    /// Wires the buttons once and closes every slot; each slot card's click is routed to
    /// SelectItemClick, so tapping a filled slot also opens the picker.
    /// </summary>
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);
        quickBtn.onClick.AddListener(QuickBtnClick);
        if (addBtnList != null)
        {
            for (int i = 0; i < addBtnList.Count; ++i)
            {
                addBtnList[i].onClick.AddListener(AddBtnClick);
            }
        }
        if (selectItemList != null)
        {
            for (int i = 0; i < selectItemList.Count; ++i)
            {
                selectItemList[i].Init();
                selectItemList[i].card.clickFun = SelectItemClick;
                selectItemList[i].Close();
            }
        }
        Close();
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.Close();
    }

    public void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Submits only when exactly three are picked; with 0 to 2 picks a tip is shown instead and
        // nothing is sent.
        if (selectCharacterIDList != null && selectCharacterIDList.Count == SELECT_CHARACTER_MAX)
        {
            MyGirl.commandMgr.yj.ChapterFinish(nodeID, selectCharacterIDList);
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("选择卡牌数量不足", true, true);
        }
    }

    /// <summary>
    /// Candidates are unlocked characters other than the heroine that have config data. A candidate
    /// whose quality is none of S, A, B or C still counts toward the total, but the more-than-three
    /// branch never picks it.
    /// </summary>
    void QuickBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        List<YJDataCharacterItem> characterList = MyGirl.sceneMgr.yj.data.character.GetCharacterList();
        if (characterList != null && characterList.Count > 0)
        {
            List<QuiclSelectCharacterData> dataList = new List<QuiclSelectCharacterData>();
            List<QuiclSelectCharacterData> qualitySList = new List<QuiclSelectCharacterData>();
            List<QuiclSelectCharacterData> qualityAList = new List<QuiclSelectCharacterData>();
            List<QuiclSelectCharacterData> qualityBList = new List<QuiclSelectCharacterData>();
            List<QuiclSelectCharacterData> qualityCList = new List<QuiclSelectCharacterData>();
            for (int i = 0; i < characterList.Count; ++i)
            {
                if (characterList[i].isUnlock == 1)
                {
                    if (characterList[i].ID != MyGirl.configMgr.yj.GetBase().heroineID)
                    {
                        ConfigDefYJ.YJCharacter baseData = MyGirl.configMgr.yj.GetCharacter(characterList[i].ID);
                        if (baseData != null)
                        {
                            QuiclSelectCharacterData data = new QuiclSelectCharacterData();
                            data.ID = characterList[i].ID;
                            data.quality = baseData.quality;
                            data.level = characterList[i].level;
                            dataList.Add(data);

                            if(data.quality == YJDataCharacterDef.QUALITY_S)
                            {
                                qualitySList.Add(data);
                            }
                            else if(data.quality == YJDataCharacterDef.QUALITY_A)
                            {
                                qualityAList.Add(data);
                            }
                            else if (data.quality == YJDataCharacterDef.QUALITY_B)
                            {
                                qualityBList.Add(data);
                            }
                            else if (data.quality == YJDataCharacterDef.QUALITY_C)
                            {
                                qualityCList.Add(data);
                            }
                        }
                    }
                }
            }
            // Three or fewer candidates: all of them are taken, in ascending quality value. The
            // old picks are cleared first so that SelectCharacter adds each one rather than
            // toggling an earlier pick off.
            if(dataList.Count > 0 && dataList.Count <= SELECT_CHARACTER_MAX)
            {
                selectCharacterIDList.Clear();
                dataList.Sort((_c1, _c2) => { return _c1.quality.CompareTo(_c2.quality); });
                for (int i = 0; i < dataList.Count; ++i)
                {
                    // Passing false suppresses the per-character select sound during auto-fill.
                    SelectCharacter(dataList[i].ID, false);
                }
            }
            else if(dataList.Count > 0 && dataList.Count > SELECT_CHARACTER_MAX)
            {
                selectCharacterIDList.Clear();
                int selectCount = 0;
                // The selectCount check lets later tiers be skipped once earlier tiers have filled
                // all three slots.
                if (qualitySList.Count > 0 && selectCount < SELECT_CHARACTER_MAX)
                {
                    // Sorts by descending level, because _c2 is compared against _c1.
                    qualitySList.Sort((_c1, _c2) => { return _c2.level.CompareTo(_c1.level); });
                    for (int j = 0; j < qualitySList.Count; ++j)
                    {
                        SelectCharacter(qualitySList[j].ID, false);
                        selectCount += 1;
                        if (selectCount == SELECT_CHARACTER_MAX)
                        {
                            break;
                        }
                    }
                }
                if (qualityAList.Count > 0 && selectCount < SELECT_CHARACTER_MAX)
                {
                    qualityAList.Sort((_c1, _c2) => { return _c2.level.CompareTo(_c1.level); });
                    for (int j = 0; j < qualityAList.Count; ++j)
                    {
                        SelectCharacter(qualityAList[j].ID, false);
                        selectCount += 1;
                        if (selectCount == SELECT_CHARACTER_MAX)
                        {
                            break;
                        }
                    }
                }
                if (qualityBList.Count > 0 && selectCount < SELECT_CHARACTER_MAX)
                {
                    qualityBList.Sort((_c1, _c2) => { return _c2.level.CompareTo(_c1.level); });
                    for (int j = 0; j < qualityBList.Count; ++j)
                    {
                        SelectCharacter(qualityBList[j].ID, false);
                        selectCount += 1;
                        if (selectCount == SELECT_CHARACTER_MAX)
                        {
                            break;
                        }
                    }
                }
                if (qualityCList.Count > 0 && selectCount < SELECT_CHARACTER_MAX)
                {
                    qualityCList.Sort((_c1, _c2) => { return _c2.level.CompareTo(_c1.level); });
                    for (int j = 0; j < qualityCList.Count; ++j)
                    {
                        SelectCharacter(qualityCList[j].ID, false);
                        selectCount += 1;
                        if (selectCount == SELECT_CHARACTER_MAX)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // Reached only when no candidate passed the filters; a null or empty character
                // list shows no tip at all.
                MyGirl.sceneMgr.yj.ui.tip.Open1("你的公司旗下还有没有艺人，先去招聘一些", true, true);
            }
        }
    }

    /// <summary>
    /// Hides with SetActive rather than Close, so the current picks and node survive while the
    /// picker is shown.
    /// </summary>
    void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.Open();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The card argument is not used; any filled slot opens the same picker.
    /// </summary>
    void SelectItemClick(YJUiCard _card)
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.Open();
        this.gameObject.SetActive(false);
    }

    public void Run(float _time)
    {
        
    }

    /// <summary>
    /// Hides all labels, closes all slots and forgets the picks and the node; both Open and Close
    /// run this.
    /// </summary>
    public void Clear()
    {
        if(labelList != null)
        {
            for (int i = 0; i < labelList.Count; ++i)
            {
                labelList[i].gameObject.SetActive(false);
            }
        }
        if(selectItemList != null)
        {
            for (int i = 0; i < selectItemList.Count; ++i)
            {
                selectItemList[i].Close();
            }
        }
        selectCharacterIDList.Clear();
        nodeID = 0;
    }

    /// <summary>
    /// Fills slots in order with the picks and closes the rest. For example, with two picks and
    /// three slots, slot 2 is closed. The false flag hides each slot's select button.
    /// </summary>
    public void UpdateUi()
    {
        if (selectItemList != null)
        {
            int index = 0;
            for (int i = 0; i < selectItemList.Count; ++i)
            {
                if(index < selectCharacterIDList.Count)
                {
                    selectItemList[i].Open();
                    selectItemList[i].SetData(selectCharacterIDList[index], false);
                    index += 1;
                }
                else
                {
                    selectItemList[i].Close();
                }
            }
        }
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows one label icon for each chapter label type that resolves in config, packed from slot 0
    /// upward and capped at labelList.Count. Unknown types are skipped without leaving a gap. Slots
    /// past the last filled one keep their earlier state, which is hidden after Open.
    /// </summary>
    public void SetData(int _nodeID)
    {
        nodeID = _nodeID;
        ConfigDefYJ.YJChapter baseData = MyGirl.configMgr.yj.GetChapter(_nodeID);
        if(baseData != null)
        {
            if (labelList != null)
            {
                int index = 0;
                for (int i = 0; i < baseData.labelTypeList.Count; ++i)
                {
                    ConfigDefYJ.YJLabel label = MyGirl.configMgr.yj.GetLabelByType(baseData.labelTypeList[i]);
                    if(label != null && index < labelList.Count)
                    {
                        labelList[index].gameObject.SetActive(true);
                        labelList[index].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(label.icon);
                        index += 1;
                    }
                }
            }
        }
        else
        {
            if (labelList != null)
            {
                for (int i = 0; i < labelList.Count; ++i)
                {
                    labelList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Toggles an ID. An existing pick is removed; otherwise the ID is appended if fewer than three
    /// are held, and if the list is full a tip is shown. After each change both the picker and this
    /// panel are refreshed, so their selected marks agree.
    /// </summary>
    public void SelectCharacter(int _characterID, bool _isPlaySelectSound = true)
    {
        for(int i = 0; i < selectCharacterIDList.Count; ++i)
        {
            if(selectCharacterIDList[i] == _characterID)
            {
                selectCharacterIDList.RemoveAt(i);
                MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.UpdateUi();
                UpdateUi();
                return;
            }
        }
        if (selectCharacterIDList.Count >= SELECT_CHARACTER_MAX)
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("出演人数已满", true, true);
        }
        else
        {
            selectCharacterIDList.Add(_characterID);
            MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.UpdateUi();
            UpdateUi();
            if(_isPlaySelectSound)
            {
                MyGirl.sceneMgr.yj.sound.PlayCharacterChapterSelectSound(_characterID);
            }
        }
    }

    /// <summary>
    /// Reactivates the panel without Clear and resubmits the existing node and picks unchanged.
    /// </summary>
    public void Again()
    {
        this.gameObject.SetActive(true);
        OkBtnClick();
    }

    public List<int> GetSelectCharacterIDList()
    {
        return selectCharacterIDList;
    }

    public int GetSelectCharacterMax()
    {
        return SELECT_CHARACTER_MAX;
    }

    /// <summary>
    /// Passes a failed chapter result code on to the error tip.
    /// </summary>
    public void ChapterFinishFail(int _result)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.ChapterFinishFail(_result);
    }

    /// <summary>
    /// Snapshot used only for sorting and tiering inside QuickBtnClick.
    /// </summary>
    private struct QuiclSelectCharacterData
    {
        public int ID;
        public int quality;
        public int level;
    }
}

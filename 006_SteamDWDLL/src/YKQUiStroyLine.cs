/*
 * Builds a horizontally scrolling line of event items from the config list in Init, placing one
 * column per run of entries that share the same index. Every non-final column gets one item per
 * entry; the final column is merged into a single item that covers all of its IDs. Each item gets
 * connecting line images to the items named in its previous-ID list. Show resets and centres the
 * scroll view on the current event, and CheckEventState turns the love button hint on or off. A
 * love button click either runs the current event through the command manager or opens a tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYKQ;

public class YKQUiStroyLine : MonoBehaviour {

  public GameObject lineObj1;//横线
  public GameObject lineObj2;//竖线
  public Button backBtn;//返回按钮
  public Button loveBtn;//恋爱活动按钮
  public GameObject loveBtnEffect;//提示特效
  public ScrollRect lineList;//事件list

  public YKQUiStroyLineMyInfo myInfo;//自己的信息
  public YKQUiStroyLineGirlInfo girlInfo;//女孩的信息
  public YKQUiStroyLineUnlockTip unlockTip;//(点击小窗口)提示
  public YKQUiStroyLineLoveUnlockTip loveUnlockTip;//(点击恋爱按钮)提示
  

  /// <summary>
  /// Width and height are set once in Init, from the canvas root width and the content height;
  /// CreateLine reuses the height when it enlarges the content.
  /// </summary>
  private float lineListWidth=0f;
  private float lineListHeight = 0f;
  /// <summary>
  /// The unscrolled content position captured in Init; Show and MoveCurrentEvent start from it, so
  /// each centring is computed from the same origin.
  /// </summary>
  private Vector3 lineListPos;

  /// <summary>
  /// Items in creation order: column by column from left to right, top to bottom within a column.
  /// All ID lookups scan this list linearly.
  /// </summary>
  private List<YKQUiStroyLineItem> itemList = new List<YKQUiStroyLineItem>();
  

	/// <summary>
	/// Sizes and the start position must be captured before CreateLine, because the layout reads
	/// the content rect. Init must run before Show or UpdateUi, since those rely on itemList being
	/// filled.
	/// </summary>
	public void Init() {
    myInfo.Init();
    girlInfo.Init();
    unlockTip.Init();
    loveUnlockTip.Init();
    backBtn.onClick.AddListener(BackBtnClick);
    loveBtn.onClick.AddListener(LoveBtnClick);
    loveBtnEffect.SetActive(false);

    lineListWidth = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width;
    lineListHeight = lineList.content.rect.height;
    // The scroll view is stretched to the canvas width but keeps the content's height.
    lineList.GetComponent<RectTransform>().sizeDelta = new Vector2(lineListWidth,lineListHeight);
    lineListPos = lineList.content.localPosition;

    Hide();
    CreateLine();
	}

  /// <summary>
  /// 持续运行
  /// </summary>
  public void Run(float _time) {
  }

  /// <summary>
  /// 显示
  /// </summary>
  public void Show() {
    MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
    MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

    MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(this.transform, 0f);
    MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

    gameObject.SetActive(true);
    loveUnlockTip.Hide();
    HideUnlockTip();
    lineList.content.localPosition = lineListPos;
    MoveCurrentEvent();
    CheckEventState();
  }

  /// <summary>
  /// 隐藏
  /// </summary>
  public void Hide() {
    gameObject.SetActive(false);
  }

  /// <summary>
  /// 隐藏所有特效
  /// </summary>
  public void HideAllEffect() {
    loveBtnEffect.SetActive(false);
  }

  #region 视图
  /// <summary>
  /// 移动到当前的事件
  /// </summary>
  private void MoveCurrentEvent() {
    lineList.content.localPosition = lineListPos;
    Vector3 pos = lineList.content.localPosition;
    int eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
    float itemWidth = 0f;
    for (int i = 0; i < itemList.Count; i++) {
      if (itemList[i].GetEventID() == eventID) {
        itemWidth = itemList[i].GetWidth();
        pos.x -= itemList[i].transform.localPosition.x;
      }
      else if (itemList[i].IsLast() && itemList[i].IsLastEvent(eventID)) {
        itemWidth = itemList[i].GetWidth();
        pos.x -= itemList[i].transform.localPosition.x;
      }
    }

    pos.x += lineList.GetComponent<RectTransform>().rect.width / 2;
    pos.x -= itemWidth / 2;
    lineList.content.localPosition = pos;
  }

  /// <summary>
  /// 是否显示提示
  /// </summary>
  public void CheckEventState() {
    int eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
    int eventState = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventState();
    if (eventID != 0 && (eventState == 0 || eventState == 1)) {
      loveBtnEffect.SetActive(true);
    }
    else {
      loveBtnEffect.SetActive(false);
    }
  }

  /// <summary>
  /// ui状态更新
  /// </summary>
  public void UpdateUi() {
    myInfo.UpdateUi();
    girlInfo.UpdateUi();
    //item
    for (int i = 0; i < itemList.Count; i++) {
      itemList[i].UpdateUi();
    }

    if (MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow()) {
      //引导中 心的特效要隐藏
      loveBtnEffect.SetActive(false);
    }
    else {
      CheckEventState();
    }
  }

  /// <summary>
  /// 某个ID的事件的ui状态更新
  /// </summary>
  public void UpdateUi(int _ID) {
    for (int i = 0; i < itemList.Count; i++) {
      if (itemList[i].GetEventID() == _ID) {
        itemList[i].UpdateUi();
      }
      else if (itemList[i].IsLast() && itemList[i].IsLastEvent(_ID)) {
        itemList[i].UpdateUi();
      }
    }
    if (MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow()) {
      //引导中 心的特效要隐藏
      loveBtnEffect.SetActive(false);
    }
    else {
      CheckEventState();
    }
    
  }

  /// <summary>
  /// 显示点击小窗口
  /// </summary>
  public void ShowUnlockTip(YKQStroyLine _data) {
    if (_data != null) {
      unlockTip.Show();
      unlockTip.SetData(_data);
    }
    
  }

  /// <summary>
  /// 隐藏点击小窗口
  /// </summary>
  public void HideUnlockTip() {
    unlockTip.Hide();
  }

  /// <summary>
  /// 结算完成
  /// </summary>
  public void SettlementFinish() { 
    CheckEventState();
  }
  #endregion

  #region 点击事件
  /// <summary>
  /// Undoes what Show did. It hides the tips and this view, replays the index video background,
  /// rechecks live data and the guide, and turns the index menu and power effects back on.
  /// </summary>
  public void BackBtnClick() {
    myInfo.CloseRefreshTimeTip();
    unlockTip.Hide();
    loveUnlockTip.Hide();
    MyGirl.sound.PlayBtnSound();
    MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
    CheckEventState();
    Hide();
    MyGirl.sceneMgr.ykq.ui.live.CheckData();
    MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
    MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
  }

  /// <summary>
  /// Once the role's isEnd equals the story-end type, only a tip is shown. Otherwise the event runs
  /// only under the same condition CheckEventState uses; when that fails, the love unlock tip opens
  /// with language text 1.
  /// </summary>
  private void LoveBtnClick() {
    if (MyGirl.sceneMgr.ykq.data.role.isEnd == YKQDataRoleDef.END_TYPE_STROY_END) {
      MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.StroyLine(5), true);
    }
    else {
      int eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
      int eventState = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventState();
      if (eventID != 0 && (eventState == 0 || eventState == 1)) {
        HideUnlockTip();
        loveBtnEffect.SetActive(false);
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.ykq.StroyRun(MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID());
      }
      else {
        loveUnlockTip.Show();
        loveUnlockTip.SetData(MyGirl.language.ykq.StroyLine(1));
      }
      
    }
  }

  /// <summary>
  /// 运行失败
  /// </summary>
  /// <param name="_result"></param>
  public void LoveRunFail(int _result) {
    CheckEventState();
    if (_result == -4 || _result == -6) {
      string str = MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventRunFail(_result,false);
      str = str + "，" + MyGirl.language.General(34);
      MyGirl.sceneMgr.tip.OpenTip1(str, false);
      MyGirl.sceneMgr.tip.okBtnClickFun = RunFailTipOkBtnClick;
    }
    else {
      MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventRunFail(_result, true);
    }
    
  }

  private void RunFailTipOkBtnClick() {
    myInfo.buyPowerTip.Open();
  }

  #endregion

  #region 生成线
  /// <summary>
  /// Entries with the same index are grouped only while they are consecutive; a change of index
  /// flushes the current column. The group that contains the last entry becomes the merged final
  /// column. Width is a 20 edge on each side, plus itemWidth + 120 per non-final column, plus one
  /// itemWidth. Example with three columns of width 150: 20 + 270 + 270 + 150 + 20 = 730. The
  /// content is only ever widened, never narrowed.
  /// </summary>
  private void CreateLine() {
    List<YKQStroyLine> stroyLineList = MyGirl.configMgr.ykq.GetStroyLineList();
    if (stroyLineList != null && stroyLineList.Count > 0 && MyGirl.sceneMgr.ykq.resources.stroyLineItem != null) {
      float edge = 20f;
      float width = edge;
      float itemWigetEdge = 120f;

      float itemX = edge;
      float itemWidth = MyGirl.sceneMgr.ykq.resources.stroyLineItem.GetComponent<YKQUiStroyLineItem>().GetWidth();
      float itemHeight = MyGirl.sceneMgr.ykq.resources.stroyLineItem.GetComponent<YKQUiStroyLineItem>().GetHeight();
      int colIndex = -1;
      List<YKQStroyLine> colList = new List<YKQStroyLine>();
      for (int i = 0; i < stroyLineList.Count; i++) {
        // A new column starts only when colList is empty; the third branch empties and refills it
        // when the index changes.
        if (stroyLineList[i].index != colIndex && colList.Count==0) {
          colIndex = stroyLineList[i].index;
          colList.Add(stroyLineList[i]);
        }
        else if (stroyLineList[i].index == colIndex && colList.Count > 0) {
          colList.Add(stroyLineList[i]);
        }
        else if (stroyLineList[i].index != colIndex && colList.Count > 0) {
          CreateLineCol(colList, itemX,itemHeight,false);
          itemX += itemWidth + itemWigetEdge;
          width += itemWidth + itemWigetEdge;
          colIndex = stroyLineList[i].index;
          colList.Clear();
          colList.Add(stroyLineList[i]);
        }

        // Runs in the same pass as the branches above, so the last entry is already in colList
        // when the final column is built.
        if (i == stroyLineList.Count - 1) {
          CreateLineCol(colList, itemX, itemHeight,true);
          itemX += itemWidth;
          width += itemWidth + edge;
        }
      }

      if (width > lineList.content.rect.width) {
        lineList.content.sizeDelta = new Vector2(width,lineListHeight);
      }

    }
  }

  /// <summary>
  /// 生成一列
  /// </summary>
  private void CreateLineCol(List<YKQStroyLine> _colList,float _itemX,float _itemHeight,bool _isLastCol) {
    if (_colList != null && _colList.Count > 0 && MyGirl.sceneMgr.ykq.resources.stroyLineItem != null) {
      float itemWigetEdge = 80f;
      float itemY = 0 - lineList.content.rect.height / 2;
      if (_isLastCol) {
        itemY += (_itemHeight / 2);
      }
      else {
        if (_colList.Count == 1 && _colList[0].stroyType == 2) {
          itemY += itemWigetEdge / 2;
          itemY += _itemHeight;
        }
        else {
          if (_colList.Count % 2 == 0) {
            itemY += itemWigetEdge / 2;
            itemY += _itemHeight * (_colList.Count / 2);
            itemY += itemWigetEdge * ((_colList.Count / 2)-1);
          }
          else {
            itemY += _itemHeight / 2;
            itemY += (_itemHeight + itemWigetEdge) * ((_colList.Count - 1) / 2);
          }
        }
      }

      
      
      // The merged item takes the first non-null icon and the first day that is not −1. It
      // collects every entry's ID and all of their previous IDs; SetLastData removes duplicates.
      if (_isLastCol) {
        List<int> lastIDList = new List<int>();
        List<int> preIDList = new List<int>();
        string icon = null;
        int dayNum = -1;
        for (int i = 0; i < _colList.Count; i++) {
          if (icon == null) {
            icon = _colList[i].icon;
          }
          if (dayNum == -1) {
            dayNum = _colList[i].day;
          }
          lastIDList.Add(_colList[i].ID);
          List<int> idList = MyGirl.utilString.CutStringToInt(_colList[i].previousID, ',');
          if (idList != null) {
            preIDList.AddRange(idList);
          }
        }
        GameObject item = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.stroyLineItem, lineList.content);
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = new Vector3(_itemX, itemY, 0);
        itemY -= _itemHeight + itemWigetEdge;
        YKQUiStroyLineItem itemUI = item.GetComponent<YKQUiStroyLineItem>();
        // The item is added to itemList before CreateItemLink runs, and a link is drawn only to
        // items that already exist. A previous ID that is created later, or missing, gets no line.
        itemUI.Init();
        itemUI.SetLastData(lastIDList,preIDList, icon,dayNum);
        itemList.Add(itemUI);
        CreateItemLink(itemUI);
      }
      else {
        for (int i = 0; i < _colList.Count; i++) {
          GameObject item = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.stroyLineItem, lineList.content);
          item.transform.localScale = Vector3.one;
          item.transform.localPosition = new Vector3(_itemX, itemY, 0);
          itemY -= _itemHeight + itemWigetEdge;
          YKQUiStroyLineItem itemUI = item.GetComponent<YKQUiStroyLineItem>();
          itemUI.Init();
          itemUI.SetData(_colList[i]);
          itemList.Add(itemUI);
          CreateItemLink(itemUI);
        }
      }

      

      

    }
  }

  /// <summary>
  /// 生成连接线
  /// </summary>
  private void CreateItemLink(YKQUiStroyLineItem _item) {
    if (_item != null && lineObj1 != null && lineObj2 != null) {
      List<int> previousIDList = _item.GetPreviousIDList();
      if (previousIDList != null && previousIDList.Count > 0) {
        for (int i = 0; i < previousIDList.Count; i++) {
          YKQUiStroyLineItem previousItem = GetStroyLineItem(previousIDList[i]);
          if (previousItem != null) {
            Vector3 prevPos = previousItem.transform.localPosition;
            Vector3 pos = _item.transform.localPosition;
            float itemWidth = previousItem.GetWidth();
            float itemHeight = previousItem.GetHeight();
            float itemWigetEdge = 10f;
            //横
            if (prevPos.y == pos.y) {
              GameObject line = GameObject.Instantiate(lineObj1, lineList.content);
              line.transform.localScale = Vector3.one;
              Image lineImg = line.GetComponent<Image>();
              lineImg.transform.localPosition = new Vector3(prevPos.x + itemWidth + itemWigetEdge, prevPos.y - itemHeight / 2, 0);
              lineImg.rectTransform.sizeDelta = new Vector2(pos.x - (prevPos.x + itemWidth + itemWigetEdge * 2), lineImg.rectTransform.rect.height);
              _item.AddLineImg(previousIDList[i], lineImg);
            }
            else {
              float firCol = 0 - lineList.content.rect.height / 2;
              //横
              GameObject line = GameObject.Instantiate(lineObj1, lineList.content);
              line.transform.localScale = Vector3.one;
              Image lineImg = line.GetComponent<Image>();
              lineImg.transform.localPosition = new Vector3(prevPos.x + itemWidth + itemWigetEdge, firCol, 0);
              lineImg.rectTransform.sizeDelta = new Vector2(pos.x - (prevPos.x + itemWidth + itemWigetEdge * 2), lineImg.rectTransform.rect.height);
              _item.AddLineImg(previousIDList[i], lineImg);

              Vector3 linePos = lineImg.transform.localPosition;
              float lineWidth = lineImg.rectTransform.rect.width;
              //竖
              if (prevPos.y - itemHeight / 2 > firCol) {
                line = GameObject.Instantiate(lineObj2, lineList.content);
                line.transform.localScale = Vector3.one;
                lineImg = line.GetComponent<Image>();
                lineImg.transform.localPosition = new Vector3(linePos.x, prevPos.y - itemHeight / 2, 0);
                lineImg.rectTransform.sizeDelta = new Vector2(lineImg.rectTransform.rect.width, Mathf.Abs(prevPos.y - itemHeight / 2 - firCol));
                _item.AddLineImg(previousIDList[i], lineImg);
              }
              else if (prevPos.y - itemHeight / 2 < firCol) {
                line = GameObject.Instantiate(lineObj2, lineList.content);
                line.transform.localScale = Vector3.one;
                lineImg = line.GetComponent<Image>();
                lineImg.transform.localPosition = new Vector3(linePos.x, linePos.y, 0);
                lineImg.rectTransform.sizeDelta = new Vector2(lineImg.rectTransform.rect.width, Mathf.Abs(firCol - (prevPos.y - itemHeight / 2)));
                _item.AddLineImg(previousIDList[i], lineImg);
              }

              // The second vertical piece sits at the far end of the horizontal line, under or
              // over the current item.
              if (pos.y - itemHeight / 2 > firCol) {
                line = GameObject.Instantiate(lineObj2, lineList.content); 
                line.transform.localScale = Vector3.one;
                lineImg = line.GetComponent<Image>();
                lineImg.transform.localPosition = new Vector3(linePos.x + lineWidth, pos.y - itemHeight / 2, 0);
                lineImg.rectTransform.sizeDelta = new Vector2(lineImg.rectTransform.rect.width, Mathf.Abs(pos.y - itemHeight / 2 - firCol));
                _item.AddLineImg(previousIDList[i], lineImg);
              }
              else if (pos.y - itemHeight / 2 < firCol) {
                line = GameObject.Instantiate(lineObj2, lineList.content);
                line.transform.localScale = Vector3.one;
                lineImg = line.GetComponent<Image>();
                lineImg.transform.localPosition = new Vector3(linePos.x + lineWidth, linePos.y, 0);
                lineImg.rectTransform.sizeDelta = new Vector2(lineImg.rectTransform.rect.width, Mathf.Abs(firCol - (pos.y - itemHeight / 2)));
                _item.AddLineImg(previousIDList[i], lineImg);
              }


            }
          }
        }
      }
    }
  }

  /// <summary>
  /// 获得Item
  /// </summary>
  public YKQUiStroyLineItem GetStroyLineItem(int _ID) {
    if (itemList != null) {
      for (int i = 0; i < itemList.Count; i++) {
        if (itemList[i].GetEventID() == _ID) {
          return itemList[i];
        }
      }
    }
    return null;
  }

  /// <summary>
  /// 获得当前第一个锁定的事件
  /// </summary>
  public YKQUiStroyLineItem GetStroyLineFirstLockItem() {
    if (itemList != null) {
      for (int i = 0; i < itemList.Count; i++) {
        if (itemList[i].IsLock()) {
          return itemList[i];
        }
      }
    }
    return null;
  }
  #endregion

}

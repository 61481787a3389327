/*
 * One node on the event line: either a single event set by SetData, or a merged final node set by
 * SetLastData that covers several IDs. UpdateUi reads unlock and current-event state from data.
 * Unlocking hides the lock images and swaps the sprites of lines whose previous event is unlocked.
 * The line images are handed in by the owning view through AddLineImg and grouped into one Line
 * per previous ID.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYKQ;

public class YKQUiStroyLineItem : MonoBehaviour {

  public Button itemBtn;
  public RawImage itemImg;
  public Image tipBg;
  public Text idText;
  public Text tipText;
  public Text dayText;
  public Image lockImg;
  public Image lockIcon;
  public Image selectImg;//选中框

  public Image dayImg;

  public Sprite unlockLineSprite1;
  public Sprite unlockLineSprite2;

  /// <summary>
  /// Only Unlock sets this to false; nothing in the class locks the node again.
  /// </summary>
  private bool isLock = true;//锁定
  private int eventID = 0;
  private int eventState = 0;//事件的状态
  private bool isLast = false;
  /// <summary>
  /// Filled only for the merged final node; IsLastEvent and UpdateUi depend on it.
  /// </summary>
  private List<int> lastIDList = new List<int>();
  private List<int> previousIDList = new List<int>();
  private List<Line> lineList = new List<Line>();
  /// <summary>
  /// The digit images built by CreateDayImg; they are destroyed before each rebuild.
  /// </summary>
  private List<Image> dayImgList = new List<Image>();

  #region 基础
  /// <summary>
  /// Must run before SetData or SetLastData, because it clears the ID and the flags they set.
  /// </summary>
  public void Init() {
    itemBtn.onClick.AddListener(ItemClick);
    selectImg.gameObject.SetActive(false);
    idText.text = string.Empty;
    idText.gameObject.SetActive(false);
    tipText.text = string.Empty;
    dayText.text = string.Empty;
    dayText.gameObject.SetActive(false);
    isLock = true;
    isLast = false;
    eventID = 0;
    eventState = 0;
  }

  /// <summary>
  /// The merged node shows the tip for the first of its IDs that has config data.
  /// </summary>
  public void ItemClick() {
    MyGirl.sound.PlayBtnSound();
    if (isLock) {
      YKQStroyLine data = null;
      if (!isLast) {
        data = MyGirl.configMgr.ykq.GetStroyLine(eventID);
      }
      else {
        for (int i = 0; i < lastIDList.Count; i++) {
          data = MyGirl.configMgr.ykq.GetStroyLine(lastIDList[i]);
          if (data != null) {
            break;
          }
        }
      }
      if (data != null) {
        MyGirl.sceneMgr.ykq.ui.stroyLine.ShowUnlockTip(data);
      }
    }
    else {
      MyGirl.sceneMgr.ykq.ui.stroyLine.HideUnlockTip();
    }
  }

  /// <summary>
  /// 更新ui
  /// </summary>
  public void UpdateUi() {
    if (!isLast) {
      bool isUnlock = MyGirl.sceneMgr.ykq.data.stroyLine.IsUnlock(eventID);
      if (isUnlock) {
        Unlock();
      }
      if (MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID() == eventID) {
        selectImg.gameObject.SetActive(true);
      }
      else {
        selectImg.gameObject.SetActive(false);
      }
    }
    else {
      for (int i = 0; i < lastIDList.Count; i++) {
        bool isUnlock = MyGirl.sceneMgr.ykq.data.stroyLine.IsUnlock(lastIDList[i]);
        if (isUnlock) {
          Unlock();
          break;
        }
      }
      selectImg.gameObject.SetActive(false);
      for (int i = 0; i < lastIDList.Count; i++) {
        if (lastIDList[i] == MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID()) {
          selectImg.gameObject.SetActive(true);
          break;
        }
      }
    }
  }

  /// <summary>
  /// 设置数据
  /// </summary>
  public void SetData(YKQStroyLine _data) {
    if (_data != null) {
      eventID = _data.ID;
      idText.text = eventID.ToString();
      previousIDList = MyGirl.utilString.CutStringToInt(_data.previousID, ',');
      if (!string.IsNullOrEmpty(_data.icon)) {
        itemImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
      }

      if (!string.IsNullOrEmpty(_data.tip)) {
        tipBg.gameObject.SetActive(true);
        tipText.text = _data.tip;
      }
      else {
        tipBg.gameObject.SetActive(false);
        tipText.text = string.Empty;
      }

      if (_data.day > 0) {
        CreateDayImg(_data.day.ToString() + "天");
      }
      else {
        dayText.text = string.Empty;
        dayImg.gameObject.SetActive(false);
      }

    }
  }

  /// <summary>
  /// eventID stays 0 here. IDs are appended, and previous IDs are added only when not already in
  /// the list, so calling this twice accumulates.
  /// </summary>
  public void SetLastData(List<int> _lastIDList,List<int> _previousIDList,string _icon,int _day) {
    isLast = true;
    if (_lastIDList != null) {
      for (int i = 0; i < _lastIDList.Count; i++) {
        lastIDList.Add(_lastIDList[i]);
      }
    }
    if (_previousIDList != null) {
      for (int i = 0; i < _previousIDList.Count; i++) {
        bool isInsert = true;
        for (int j = 0; j < previousIDList.Count; j++) {
          if (previousIDList[j] == _previousIDList[i]) {
            isInsert = false;
            break;
          }
        }
        if (isInsert) {
          previousIDList.Add(_previousIDList[i]);
        }
      }
    }

    if (!string.IsNullOrEmpty(_icon)) {
      itemImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_icon);
    }
    else {
      itemImg.texture = null;
    }
    idText.text = string.Empty;
    tipBg.gameObject.SetActive(true);
    tipText.text = MyGirl.language.ykq.StroyLine(2);
    if (_day>0) {
      CreateDayImg(_day.ToString() + "天");
    }
    else {
      dayText.text = string.Empty;
      dayImg.gameObject.SetActive(false);
    }
    
  }

  /// <summary>
  /// 创建天数图片样式
  /// </summary>
  private void CreateDayImg(string _str) {
    for (int i = 0; i < dayImgList.Count; i++) {
      GameObject.DestroyImmediate(dayImgList[i].gameObject);
    }
    dayImgList.Clear();

    if (MyGirl.sceneMgr.ykq.resources.imgObj!=null) {
      Vector3 pos = new Vector3();
      pos = dayImg.transform.localPosition;
      pos.x += dayImg.rectTransform.rect.width * dayImg.transform.localScale.x / 2;
      for (int i = 0; i < _str.Length; i++) {
        GameObject go = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, this.transform);
        go.transform.localScale = Vector3.one;
        Image img = go.GetComponent<Image>();
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetDayNumberSprite(_str.Substring(i,1));
        img.SetNativeSize();
        img.transform.localScale = dayImg.transform.localScale;
        pos.x += img.rectTransform.rect.width * img.transform.localScale.x / 2;
        img.transform.localPosition = pos;
        pos.x += img.rectTransform.rect.width * img.transform.localScale.x / 2;
        dayImgList.Add(img);
      }
    }
  }

  /// <summary>
  /// 设置状态
  /// </summary>
  public void SetState(int _eventState) {
    this.eventState = _eventState;
  }
  #endregion

  #region 私有函数
  //解锁
  private void Unlock() {
    isLock = false;
    lockImg.gameObject.SetActive(false);
    lockIcon.gameObject.SetActive(false);

    if (previousIDList != null && previousIDList.Count > 0) {
      for (int i = 0; i < previousIDList.Count; i++) {
        if (MyGirl.sceneMgr.ykq.data.stroyLine.IsUnlock(previousIDList[i])) {
          UnlockLine(previousIDList[i]);
        }
      }
    }
  }

  //解锁线
  private void UnlockLine(int _eventID) {
    if (lineList != null) {
      for (int i = 0; i < lineList.Count; i++) {
        if (lineList[i].GetEventID() == _eventID) {
          lineList[i].ChangeSprite(unlockLineSprite1, unlockLineSprite2);
          break;
        }
      }
    }
  }

  #endregion

  #region 公开
  /// <summary>
  /// 添加线图片，用于解锁时使用
  /// </summary>
  public void AddLineImg(int _eventID,Image _img) {
    for (int i = 0; i < lineList.Count; i++) {
      if (lineList[i].GetEventID() == _eventID) {
        lineList[i].Add(_img);
        return;
      }
    }
    Line line = new Line();
    line.Init(_eventID);
    line.Add(_img);
    lineList.Add(line);
  }

  public bool IsLock() {
    return isLock;
  }

  public int GetEventID() {
    return eventID;
  }

  public int GetEventState() {
    return eventState;
  }

  public bool IsLast() {
    return isLast;
  }

  public bool IsLastEvent(int _eventID) {
    if (lastIDList != null && lastIDList.Count > 0) {
      for (int i = 0; i < lastIDList.Count; i++) {
        if (lastIDList[i] == _eventID) {
          return true;
        }
      }
    }
    return false;
  }

  public List<int> GetPreviousIDList() {
    return previousIDList;
  }

  /// <summary>
  /// The size comes from itemImg. CreateLine reads it from the prefab, so layout spacing follows
  /// that image's rect.
  /// </summary>
  public float GetWidth() {
    return itemImg.rectTransform.rect.width;
  }

  public float GetHeight() {
    return itemImg.rectTransform.rect.height;
  }
  #endregion

}

/*
 * Runs a story sequence. It looks up the story's dialogue rows from config, makes sure their media
 * are available, steps the dialogue box through the rows, and reports the visited row ids when the
 * story ends. StartStroy(int, CommandType) resets state, backs up the role data, and asks
 * YKQUiStroyCheck for the video, audio and picture names. When the loader's IsLoadingRes check is
 * true, it either loads straight away (on LAN or during the guide) or asks the player first; once
 * loading completes, the private StartStroy() adds a video player and shows the first row.
 * NextStroy is then called with the next row id, and -1 ends the story, sending EventFinish or
 * DailyStroyLineFinish according to the command type given at the start.
 */
#define UNITY_EDITOR
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiStroy : MonoBehaviour 
{
    // 命令类型
    public enum CommandType
    {
        NULL,
        STROY,
        STROY_LINE
    }

    public YKQUiStroyDialogue dialogue;     // 剧情对话框

    public RawImage bgImg;      // 背景图片

    public MyRawImgVideoPlayer myVideoPlayer;   // 视频播放器

    //----------------------------------------------
    private const float VIDEO_PLAYER_Y = -1f;
    /// <summary>
    /// Ids of every row shown in this run, in order, including the first. It is sent with the
    /// finish command and cleared at each start.
    /// </summary>
    private List<int> dialogueIDList = new List<int>();
    private int currentStroyID;     // 当前的剧情ID
    /// <summary>
    /// All rows of the current story. NextStroy finds rows by matching the id, not by position.
    /// </summary>
    private ConfigDefYKQ.YKQStory[] stroyDataList;  // 剧情数据
    /// <summary>
    /// Decides which finish command NextStroy(-1) sends, and is reset to NULL afterwards.
    /// </summary>
    private CommandType commandType;    // 命令类型
    private YKQUiStroyCheck stroyCheck; // 资源检测
    /// <summary>
    /// Ends by hiding the whole view, which then stays invisible until a story calls Show.
    /// </summary>
    public void Init () 
    {
        // 初始化 剧情检测
        this.stroyCheck = new YKQUiStroyCheck();
        this.stroyCheck.Init();
        
        dialogue.Init();
        this.commandType = CommandType.NULL;
        Hide();
    }
    
    public void Run (float _time) 
    {
        if (dialogue != null) 
        {
            dialogue.Run (_time);
        }
    }
    
    public void Show () 
    {
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData (transform, -2f);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        this.gameObject.SetActive (true);
    }
    
    public void Hide () 
    {
        this.gameObject.SetActive (false);
    }
    
    public void UpdateUi () 
    {
        dialogue.UpdateUi();
        
    }
    
    // 结束剧情
    public void EndStroy () 
    {
        
    }
    
    // 开始剧情
    public void StartStroy (int _stroyID, CommandType _commandType) 
    {
        Debug.Log ("StartStroy : " + _stroyID);
        this.commandType = _commandType;
        
        // Cleared first, so a story id with no config rows keeps nothing from the previous run; in
        // that case nothing further is shown.
        stroyDataList = null;
        dialogueIDList.Clear();

        // 关闭线上剧情特效
        if(MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.HideAllEffect();
        }
        
        // 设置结算剧情id
        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);

        // Background music is paused here and resumed only in NextStroy(-1).
        MyGirl.sound.PauseBgMusic();
        
        bgImg.texture = null;
        bgImg.gameObject.SetActive (false);
        currentStroyID = _stroyID;
        
        // 数据备份
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();
        
        // 播放剧情
        dialogue.StartDialogue();
        // The dialogue box starts empty and hidden, and is shown only once resources are ready, in
        // the private StartStroy.
        dialogue.Clear();
        dialogue.Hide();
        
        // Config rows are looked up with the story id as a string.
        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(currentStroyID.ToString());
        if (stroyDataList != null && stroyDataList.Length > 0) 
        {
            // 初始化检测
            this.stroyCheck.CheckResList(this.stroyDataList);
            List<string> videoList = this.stroyCheck.GetVideoList();
            List<string> audioList = this.stroyCheck.GetAudioList();
            List<string> pictureList = this.stroyCheck.GetPictureList();
            
            // 资源加载
            if (MyGirl.loadingMgr
                    .loadingRes
                    .IsLoadingRes (videoList, audioList, pictureList)) 
            {
                // On a LAN connection, or while the guide is running, the download starts without
                // asking.
                if(MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork || MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())
                {
                    LoadingRes();
                } 
                else 
                {
                    float size = MyGirl.loadingMgr
                                        .loadingRes
                                        .GetDownloadResSize();
                    // When the size is 0 or less, no tip is shown and the story does not start.
                    if(size > 0) 
                    {
                        List<string> strList = new List<string>();
                        strList.Add(size.ToString());
                        MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, strList), true);
                        
                        // The tip's OK button continues into LoadingRes; the download size is
                        // passed as the text's only argument.
                        MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                    }
                }
            }
            else
            {
                // Nothing needs loading, so the story is shown right away.
                StartStroy();
            }
        }
    }
    
    /// <summary>
    /// Runs the check again on stroyDataList, so the lists match the rows stored at the time this
    /// is reached, including when it is reached later from the tip's OK button.
    /// </summary>
    private void LoadingRes () 
    {
        // 初始化检测
        this.stroyCheck.CheckResList(this.stroyDataList);
        List<string> videoList = this.stroyCheck.GetVideoList();
        List<string> audioList = this.stroyCheck.GetAudioList();
        List<string> pictureList = this.stroyCheck.GetPictureList();
        
        // Both callbacks are set before StartLoading, so either outcome comes back to this class.
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        // 开始加载
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading (videoList, audioList, pictureList);
    }
    
    // 剧情资源加载完成
    private void LoadingResComplete () 
    {
        StartStroy();
    }
    
    private void LoadingResFail () 
    {
        // On failure only a tip is shown; the view stays hidden and the music stays paused.
        MyGirl.sceneMgr.tip.OpenTip (MyGirl.language.General (15, null), true);
    }
    
    /// <summary>
    /// Creates a new video player under this view for each story; NextStroy(-1) destroys it.
    /// </summary>
    private void StartStroy() 
    {
        Show();
        
        if (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null 
            && MyGirl.resourcesMgr.lab.canvasScaler != null) 
        {
            GameObject obj = Instantiate (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, transform);
            obj.transform.localScale = Vector3.one;
            
            obj.transform.localPosition = new Vector3(0f, 0f, 0f);
            // The player is moved to sibling 0, then the background is moved in front of it to
            // sibling 0. The background therefore draws under the player, and both draw under the
            // later siblings.
            obj.transform.SetSiblingIndex(0);
            bgImg.transform.SetSiblingIndex(0);

            myVideoPlayer = obj.GetComponent<MyRawImgVideoPlayer>();
            // The player is set up for URL sources, then left stopped and hidden with no pause
            // callback.
            myVideoPlayer.Init (UnityEngine.Video.VideoSource.Url);
            myVideoPlayer.pauseFun = null;
            myVideoPlayer.Stop();
            myVideoPlayer.Hide();
        }
        

        // Row 0 is the entry point and is recorded first. Execution reaches this point only after
        // a non-empty row list has been checked.
        Debug.Log ("Dialogue ID : " + stroyDataList[0].id);
        dialogueIDList.Add (stroyDataList[0].id);
        dialogue.SetData (stroyDataList[0]);
        dialogue.Show();
    }
    
    // 下一段剧情
    public void NextStroy (int _dialogueID) 
    {
        // An id of -1 ends the story. An id matching a row shows that row. An id matching no row
        // changes nothing beyond EndData.
        Debug.Log ("NextStroy 1 dialogueID : " + _dialogueID);
        // Closes the role data backup opened by CopyData at the start. It runs on every step, not
        // only at the end.
        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();
        if(_dialogueID == -1)
        {
            Debug.Log ("last id : " + _dialogueID);
            if(myVideoPlayer != null)
            {
                // Destroyed so that the next StartStroy can add a fresh player.
                DestroyImmediate(myVideoPlayer.gameObject);
                myVideoPlayer = null;
            }
            
            bgImg.gameObject.SetActive (false);
            dialogue.EndDialogue();
            dialogue.Hide();
            
            Hide();
            
            MyGirl.sound.PlayBgMusic();

            if(commandType == CommandType.STROY)
            {
                YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr
                                                     .ykq
                                                     .data
                                                     .calendar
                                                     .GetCurrentEvent();
                
                // Reports the calendar event that is currently running, together with every row id
                // shown.
                MyGirl.commandMgr.ykq.EventFinish(
                                    currentEvent.eventID,
                                    currentEvent.day,
                                    currentEvent.startTime,
                                    this.dialogueIDList);
            }
            else if(commandType == CommandType.STROY_LINE)
            {
                MyGirl.commandMgr.ykq.DailyStroyLineFinish(currentStroyID, this.dialogueIDList, 0, 0);
            }

            // Reset, so a repeated -1 sends no second finish command.
            this.commandType = CommandType.NULL;
            return;
        }
        
        if (stroyDataList != null && stroyDataList.Length > 0) 
        {
            for(int i = 0 ; i < stroyDataList.Length ; i++)
            {
                if(stroyDataList[i].id == _dialogueID)
                {
                    Debug.Log ("Next id : " + _dialogueID);
                    this.dialogueIDList.Add(_dialogueID);
                    this.bgImg.gameObject.SetActive (false);
                    this.myVideoPlayer.pauseFun = null;
                    // The video is hidden only when the dialogue asks for it; otherwise the player
                    // carries over into the next row as it is.
                    if(dialogue.IsHideVideo())
                    {
                        myVideoPlayer.Hide();
                    }
                    
                    dialogue.Clear();
                    dialogue.SetData (this.stroyDataList[i]);
                    break;
                }
            }
        }
    }
    
    // 下一段剧情
    public void NextStroy (int _dialogueID, int _nextID ) 
    {
        // Tries _dialogueID first. If no row has that id, it falls back to _nextID through the
        // one-argument overload, which ends the story when _nextID is -1. For example, (12, -1)
        // with no row 12 ends the story.
        Debug.Log ("NextStroy 2 dialogueID : " + _dialogueID + "  " + _nextID);
        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();
        if (stroyDataList != null && stroyDataList.Length > 0) 
        {
            for(int i = 0 ; i < stroyDataList.Length ; i++)
            {
                if(stroyDataList[i].id == _dialogueID)
                {
                    Debug.Log ("Next id : " + _dialogueID);
                    this.dialogueIDList.Add(_dialogueID);
                    this.bgImg.gameObject.SetActive (false);
                    myVideoPlayer.pauseFun = null;
                    if(dialogue.IsHideVideo())
                    {
                        myVideoPlayer.Hide();
                    }
                    
                    dialogue.Clear();
                    dialogue.SetData (this.stroyDataList[i]);
                    return;
                }
            }
            // EndData runs once more inside this call.
            NextStroy(_nextID);
        }
    }
    
    // 获取当前的剧情ID
    public int GetCurrentStroyID () 
    {
        return currentStroyID;
    }
}

/*
 * Runs one scripted chat session on top of YKQUiWeiXinChat. StartChat loads the entry list for a
 * story ID from config and checks whether its video, audio and picture resources still need
 * loading; it then either starts at once or goes through a prompt and the loading panel first.
 * From then on the chat child shows each entry and calls back into NextStroy, which looks up the
 * next entry by ID, records it in dialogueIDList and hands it back, until an ID of -1 reports the
 * finished session. Choices travel from the button list through ChatSelectBtnCLick into the send
 * button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// 微信界面
/// </summary>
public class YKQUiWeiXin : MonoBehaviour
{
    /// <summary>
    /// Chosen by the caller of StartChat; it decides which finish command NextStroy sends when the
    /// session ends, and NULL sends none.
    /// </summary>
    public enum CommandType //命令返回类型
    {
        NULL,
        STROY,
        STROY_LINE
    }

    public YKQUiWeiXinChat chat;
    public Button backBtn;
    public Text sendText;
    public Button sendTextBtn;
    public Button sendBtn;
    public Button audioSpeedBtn;

    private CommandType commandType = CommandType.NULL;
    private int currentStroyID;
    private ConfigDefYKQ.YKQStory[] stroyDataList;
    /// <summary>
    /// IDs of every entry shown in this session, in display order, starting with the first entry;
    /// passed to the finish command.
    /// </summary>
    private List<int> dialogueIDList = new List<int>();
    /// <summary>
    /// Set only after a choice button is picked and cleared on send, so the send button advances
    /// the story at most once per pick.
    /// </summary>
    private bool isCanSendMsg;
    /// <summary>
    /// True while a saved conversation is being replayed; it stops the choice list from opening.
    /// </summary>
    private bool isRecord;
    private YKQUiStroyCheck stroyCheck;

    //Init
    public void Init()
    {
        stroyCheck = new YKQUiStroyCheck();
        stroyCheck.Init();

        sendText.text = string.Empty;

        chat.Init();

        sendTextBtn.onClick.AddListener(SendTextBtnClick);
        sendBtn.onClick.AddListener(SendBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);
        audioSpeedBtn.onClick.AddListener(AudioSpeedBtnClick);
        audioSpeedBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());

        commandType = CommandType.NULL;

        // Starts hidden; within this class only the private StartChat shows it.
        Hide();
    }

    //Run
    public void Run(float _time)
    {
        if (chat != null)
        {
            chat.Run(_time);
        }
    }

    //显示
    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        // Clear resets dialogueIDList and currentStroyID but leaves commandType and stroyDataList
        // alone, which is why those two survive into the session the private StartChat then
        // begins.
        Clear();

        this.gameObject.SetActive(true);
    }

    //隐藏
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    //发送文字按钮
    private void SendTextBtnClick()
    {
        // The choice list opens only when the current entry offers choices and no replay is
        // running. isCanSendMsg is dropped, so a previously picked answer must be picked again
        // before it can be sent.
        if (chat.IsCanOpenBtnList() && !isRecord)
        {
            isCanSendMsg = false;

            MyGirl.sceneMgr.ykq.ui.weiXin.chat.btnList.gameObject.SetActive(true);
        }
    }

    //发送按钮
    private void SendBtnClick()
    {
        if (isCanSendMsg)
        {
            // Cleared first so a second click cannot send the same answer twice.
            isCanSendMsg = false;

            ConfigDefYKQ.YKQStoryChooseAnswer answerData = chat.GetSelectDialogueData();
            int nextId = chat.GetSelectNextID();
            if (answerData != null)
            {
                sendText.text = string.Empty;

                // The answer's result script, if any, runs before the story moves on, so its
                // effects are in place when the next entry is shown.
                if (!string.IsNullOrEmpty(answerData.result))
                {
                    MyGirl.stringCode.Analysis(answerData.result);
                }

                // The answer's own id is tried as an entry first, with nextId, the choice entry's
                // nextid, as the fallback.
                NextStroy(answerData.id, nextId);
            }
        }
    }

    //退出按钮
    private void BackBtnClick()
    {
        // Leaving mid-session resets the chat and resumes background music but sends no finish
        // command.
        Clear();

        MyGirl.sound.PlayBgMusic();

        Hide();
    }

    //音频加速按钮
    private void AudioSpeedBtnClick()
    {
        chat.AudioSpeed();
    }

    //界面刷新
    public void UpdateUi()
    {

    }

    //清空
    public void Clear()
    {
        sendText.text = string.Empty;
        currentStroyID = 0;
        dialogueIDList.Clear();

        chat.Clear();

        isCanSendMsg = false;
        isRecord = false;
    }

    //查看记录
    public void RecordChat(int _stroyID, List<int> selectList)
    {
        // Replay path: entries are drawn through SetRecordData, which starts no audio, wait timer
        // or choice list, so the replay never advances on its own.
        isRecord = true;
        chat.Clear();
        sendText.text = string.Empty;
        dialogueIDList.Clear();

        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);
        MyGirl.sound.PauseBgMusic();
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();

        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(_stroyID.ToString());

        if (stroyDataList != null && stroyDataList.Length > 0 && selectList != null)
        {
            // Output follows selectList order, not config order: for selectList [3, 1], entry 3 is
            // drawn before entry 1, and every config entry whose id matches is drawn.
            for (int i = 0; i < selectList.Count; i++)
            {
                for (int j = 0; j < stroyDataList.Length; j++)
                {
                    if (stroyDataList[j].id == selectList[i])
                    {
                        chat.SetRecordData(stroyDataList[j]);
                    }
                }
            }
        }
    }

    //开始聊天
    public void StartChat(int _stroyID, CommandType _commandType)
    {
        // commandType is set first and survives the Clear inside Show, so NextStroy(-1) can still
        // tell which finish command to send.
        commandType = _commandType;

        isRecord = false;
        chat.Clear();
        sendText.text = string.Empty;
        dialogueIDList.Clear();

        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);
        MyGirl.sound.PauseBgMusic();
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();

        currentStroyID = _stroyID;
        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(currentStroyID.ToString());

        if (stroyDataList != null && stroyDataList.Length > 0)
        {
            stroyCheck.CheckResList(stroyDataList);

            List<string> videoList = stroyCheck.GetVideoList();
            List<string> audioList = stroyCheck.GetAudioList();
            List<string> pictureList = stroyCheck.GetPictureList();

            // The flow branches only when something still has to be fetched; otherwise the chat
            // starts right away.
            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, audioList, pictureList))
            {
                // On a local-area network, or while the guide is active, loading begins without
                // asking. Otherwise the player sees a prompt with the download size, and loading
                // starts from its OK button.
                if(MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork
                   || MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow()) //引导时不进行提示
                {
                    LoadingRes();
                }
                else
                {
                    float downSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                    if (downSize > 0)
                    {
                        List<string> str = new List<string>()
                        {
                            downSize.ToString()
                        };

                        MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, str));

                        MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                    }
                }
            }
            else
            {
                StartChat();
            }
        }
    }

    //加载资源
    private void LoadingRes()
    {
        // Because this may run later from the prompt's OK button, it recomputes the lists from
        // stroyDataList rather than reusing those built in StartChat.
        stroyCheck.CheckResList(stroyDataList);

        List<string> videoList = stroyCheck.GetVideoList();
        List<string> audioList = stroyCheck.GetAudioList();
        List<string> pictureList = stroyCheck.GetPictureList();

        // Callbacks are assigned before StartLoading so they are in place whenever loading reports
        // back.
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(videoList, audioList, pictureList);
    }

    //加载成功
    private void LoadingResComplete()
    {
        StartChat();
    }

    //加载失败
    private void LoadingResFail()
    {
        // On failure only a tip is shown; the chat is not started.
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15));
    }

    //开始聊天
    private void StartChat()
    {
        // The first config entry is the opening line; its ID is recorded only after Show has
        // cleared the list, so the list starts with it.
        Show();

        Debug.Log("Dialogue ID : " + stroyDataList[0].id);

        dialogueIDList.Add(stroyDataList[0].id);
        chat.SetData(stroyDataList[0]);
    }

    //下一个剧情
    public void NextStroy(int _dialogueID)
    {
        // Called by the chat when an entry finishes, after its audio or wait, and as the fallback
        // of the two-argument overload. EndData closes the step that chat.SetData opened with
        // StartData.
        Debug.Log("NextStroy 1 dialogueID : " + _dialogueID);

        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();

        // -1 marks the end of the story: the finish command gets the full dialogueIDList, then the
        // panel resets and hides.
        if (_dialogueID == -1)
        {
            Debug.Log("last id : " + _dialogueID);

            MyGirl.sound.PlayBgMusic();

            if (commandType == CommandType.STROY)
            {
                YKQDataCalendarCurrentEvent eventData = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent();
                MyGirl.commandMgr.ykq.EventFinish(eventData.eventID, eventData.day, eventData.startTime, dialogueIDList);
            }
            else if (commandType == CommandType.STROY_LINE)
            {
                MyGirl.commandMgr.ykq.DailyStroyLineFinish(MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID(), dialogueIDList);
            }

            commandType = CommandType.NULL;
            Clear();
            Hide();
        }
        else
        {
            if (stroyDataList != null && stroyDataList.Length > 0)
            {
                // Linear search by id; the first match is shown and recorded. Example: _dialogueID
                // 12 finds the entry with id 12, appends 12 to dialogueIDList and displays it.
                for (int i = 0; i < stroyDataList.Length; i++)
                {
                    if (stroyDataList[i].id == _dialogueID)
                    {
                        Debug.Log("Next id : " + _dialogueID);

                        dialogueIDList.Add(_dialogueID);
                        chat.SetData(stroyDataList[i]);
                        break;
                    }
                }
            }
        }
    }

    //下一个剧情
    public void NextStroy(int _dialogueID, int _nextID)
    {
        // Chosen-answer path: if an entry with the answer's id exists, it is shown; otherwise the
        // story jumps to _nextID. Example: answer id 105 with no entry 105 and _nextID 110
        // continues at entry 110, or ends the session if _nextID is -1.
        Debug.Log("NextStroy 2 dialogueID : " + _dialogueID + "  " + _nextID);

        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();

        if (stroyDataList != null && stroyDataList.Length > 0)
        {
            for (int i = 0; i < stroyDataList.Length; i++)
            {
                if (stroyDataList[i].id == _dialogueID)
                {
                    Debug.Log("Next id : " + _dialogueID);

                    dialogueIDList.Add(_dialogueID);
                    chat.SetData(stroyDataList[i]);

                    return;
                }
            }

            NextStroy(_nextID);
        }
    }

    //弹出按钮
    public void ChatSelectBtnCLick(string _text)
    {
        // Called by the chat when a choice button is clicked. It only fills the input text and
        // arms the send button; the story does not move until SendBtnClick.
        isCanSendMsg = true;
        sendText.text = _text;
    }
}

/*
 * Plays a branching dialogue in a phone chat view. StartChat(id, type) loads the story's entries
 * from config and collects the videos, audio and pictures they need. It then either starts at once
 * or downloads first, asking for confirmation on networks other than LAN outside the guide, after
 * which StartChat() shows the first entry. The chat calls NextStroy with the next dialogue ID, and
 * each shown ID is appended to dialogueIDList; -1 ends the story and sends that list through a
 * finish command chosen by commandType. RecordChat replays selected entries without the loading
 * step.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

using static ConfigDefYKQ;

public class YKQUiPhone : MonoBehaviour
{
    public enum CommandType
    {
        NULL,
        STROY,
        STROY_LINE
    }

    public YKQUiPhoneChat chat;
    public Button backBtn;
    public Button audioSpeedBtn;

    /// <summary>
    /// Selects which finish command NextStroy sends on -1; it is reset to NULL afterwards.
    /// </summary>
    private CommandType commandType;

    /// <summary>
    /// IDs in the order they were shown during this run; sent with the finish command.
    /// </summary>
    private List<int> dialogueIDList = new List<int>();

    private int currentStroyID;
    /// <summary>
    /// Entries of the current story; StartChat() reads element 0, so it must be non-empty before
    /// that call.
    /// </summary>
    private YKQStory[] stroyDataList;
    private YKQUiStroyCheck stroyCheck;

    public void Init()
    {
        this.stroyCheck = new YKQUiStroyCheck();
        this.stroyCheck.Init();

        chat.Init();

        backBtn.onClick.AddListener(BackBtnClick);
        audioSpeedBtn.onClick.AddListener(AudioSpeedBtnClick);
        // The speed button is only visible when IsShowTestObj returns true.
        audioSpeedBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());

        commandType = CommandType.NULL;

        Hide();
    }

    public void Run(float _time)
    {
        if (chat != null)
        {
            chat.Run(_time);
        }
    }

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        Clear();
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Clear();
        MyGirl.sound.PlayBgMusic();
        Hide();
    }

    private void AudioSpeedBtnClick()
    {
        chat.AudioSpeed();
    }

    public void UpdateUi()
    {

    }

    public void Clear()
    {
        currentStroyID = 0;

        dialogueIDList.Clear();
        chat.Clear();
    }

    public void RecordChat(int _stroyID, List<int> selectList)
    {
        chat.Clear();
        dialogueIDList.Clear();
        // Replays in selectList order: for each selected ID, every entry with that id is added.
        // The order follows selectList, not the config, and dialogueIDList stays empty.
        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);

        MyGirl.sound.PauseBgMusic();
        // Paired with EndData, which NextStroy calls.
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();

        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(_stroyID.ToString());
        if (stroyDataList != null && stroyDataList.Length > 0 && selectList != null)
        {
            for (int j = 0; j < selectList.Count; j++)
            {
                for (int i = 0; i < stroyDataList.Length; i++)
                {
                    if (stroyDataList[i].id == selectList[j])
                    {
                        chat.SetRecordData(stroyDataList[i]);
                    }
                }
            } 
        }
    }

    public void StartChat(int _stroyID, CommandType _commandType)
    {
        commandType = _commandType;

        chat.Clear();
        dialogueIDList.Clear();
        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);

        MyGirl.sound.PauseBgMusic();
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();

        currentStroyID = _stroyID;
        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(currentStroyID.ToString());

        if (stroyDataList != null && stroyDataList.Length > 0)
        {
            stroyCheck.CheckResList(stroyDataList);
            List<string> videos = stroyCheck.GetVideoList();
            // This list holds GetAudioList's result; videos, audio and pictures are passed in the
            // same order to IsLoadingRes and StartLoading.
            List<string> images = stroyCheck.GetAudioList();
            List<string> pictures = stroyCheck.GetPictureList();

            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(videos, images, pictures))
            {
                // On a LAN connection or during the guide, resources are downloaded without
                // asking.
                if (MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork || MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())
                {
                    //直接下载
                    LoadingRes();
                }
                else
                {
                    // Otherwise the player is asked to confirm with the download size. If the size
                    // is zero or less, neither loading nor the chat starts.
                    float size = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                    if (size > 0)
                    {
                        List<string> value = new List<string>();
                        value.Add(size.ToString());

                        //提示玩家消耗流量
                        MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, value), true);
                        // OK on the tip starts LoadingRes.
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

    private void LoadingRes()
    {
        //开始加载
        stroyCheck.CheckResList(stroyDataList);
        // Lists are rebuilt from stroyDataList because this can run later from the tip callback.
        List<string> videos = stroyCheck.GetVideoList();
        List<string> images = stroyCheck.GetAudioList();
        List<string> pictures = stroyCheck.GetPictureList();

        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(videos, images, pictures);
    }

    private void LoadingResComplete()
    {
        StartChat();
    }

    private void LoadingResFail()
    {
        // On failure only a tip is shown, and the chat is not started.
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15), true);
    }

    public void StartChat()
    {
        // Show calls Clear, which resets currentStroyID to 0 and empties dialogueIDList and the
        // chat, so the first ID is recorded after it.
        this.Show();

        Debug.Log("Dialogue ID : " + stroyDataList[0].id);
        dialogueIDList.Add(stroyDataList[0].id);
        chat.SetData(stroyDataList[0]);
    }

    public void NextStroy(int _dialogueID)
    {
        Debug.Log("NextStroy 1 dialogueID : " + _dialogueID);

        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();

        // -1 marks the end of the story: music resumes and the finish command goes out once.
        if (_dialogueID == -1)
        {
            Debug.Log("last id : " + _dialogueID);

            MyGirl.sound.PlayBgMusic();

            if (commandType == CommandType.STROY)
            {
                // STROY reports the current calendar event with the shown IDs, STROY_LINE reports
                // the current story-line event, and NULL sends nothing.
                YKQDataCalendarCurrentEvent calendarEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent();
                MyGirl.commandMgr.ykq.EventFinish(calendarEvent.eventID, calendarEvent.day, calendarEvent.startTime, this.dialogueIDList);
            }
            else if (commandType == CommandType.STROY_LINE)
            {
                MyGirl.commandMgr.ykq.DailyStroyLineFinish(MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID(), dialogueIDList);
            }

            commandType = CommandType.NULL;
            Clear();
            Hide();
        }
        else if (stroyDataList != null && stroyDataList.Length > 0)
        {
            // If no entry matches the ID, nothing changes and the chat stays on its current entry.
            for (int j = 0; j < stroyDataList.Length; j++)
            {
                if (stroyDataList[j].id == _dialogueID)
                {
                    Debug.Log("Next id : " + _dialogueID);

                    dialogueIDList.Add(_dialogueID);
                    chat.SetData(stroyDataList[j]);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Tries _dialogueID first and falls back to NextStroy(_nextID), where -1 finishes the story.
    /// On fallback EndData runs twice, once here and once in the one-argument overload.
    /// </summary>
    public void NextStroy(int _dialogueID, int _nextID)
    {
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
}

/*
 * Runs one story sequence. StartStroy loads the story's config entries, snapshots plot data,
 * gathers the needed video, audio and picture names through YJUiStroyCheck, and has the loading
 * page fetch them. When loading completes, StartPlot switches from the story line page to this
 * page and hands the first entry to plot. NextStroy then moves to the entry with the requested id,
 * recording each shown id in order. A -1 id or the finish button ends the sequence, switches back
 * and submits the story id with the recorded ids.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroy : MonoBehaviour
{
    public Button finishBtn;    //完成按钮
    public YJUiStroyPlot plot;  //剧情控制

    /// <summary>
    /// Created in Init, which must run before Clear or StartStroy.
    /// </summary>
    private YJUiStroyCheck check;   //检测

    private int eventID;    //对应事件ID
    private int stroyID;    //剧情ID
    private ConfigDefYJ.YJStory[] stroyData;    //剧情数据
    /// <summary>
    /// Ids shown in this run, in display order; sent with StroyLineFinish and emptied by Clear.
    /// </summary>
    private List<int> dialogueIDList = new List<int>(); //对话id集

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //事件绑定
        finishBtn.onClick.AddListener(FinishBtnClick);

        //ui显示
        finishBtn.gameObject.SetActive(false);

        //检测初始化
        check = new YJUiStroyCheck();
        check.Init();

        //剧情控制初始化
        plot.Init();

        Close();
    }
    /// <summary>
    /// 完成按钮
    /// </summary>
    private void FinishBtnClick()
    {
        //停止剧情
        plot.Close();

        //跳转
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
        // Unlike the -1 path in NextStroy, finishing here does not call Settlement or restart the
        // background music.
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY);

        //提交
        MyGirl.commandMgr.yj.StroyLineFinish(stroyID, dialogueIDList, 0, 0);
    }

    /// <summary>
    /// 运行（关闭后不运行）
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {
        if (plot != null)
        {
            plot.Run(_time);
        }
    }
    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Clear()
    {
        check.Clear();
        plot.Clear(true);

        eventID = 0;
        stroyID = 0;
        dialogueIDList.Clear();
        stroyData = null;
    }
    /// <summary>
    /// ui显示
    /// </summary>
    public void UpdateUi()
    {

    }
    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        //ui显示
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        //停止剧情
        plot.Close();

        //ui显示
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 进入剧情失败（暂无数据，或者剧情ID为0）
    /// </summary>
    /// <param name="_result"></param>
    public void StartStroyFail(int _result)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.StartStroyFail(_result);
    }
    /// <summary>
    /// 进入剧情
    /// </summary>
    /// <param name="_eventID">事件ID</param>
    /// <param name="_stroyID">剧情ID</param>
    public void StartStroy(int _eventID, int _stroyID)
    {
        //数据初始化
        Clear();

        //参数获取
        eventID = _eventID;
        stroyID = _stroyID;
        // Config is looked up by the story id as a string. With no entries, nothing further
        // happens and the page is not switched.
        stroyData = MyGirl.configMgr.yj.GetStroyInfo(stroyID.ToString());
        if (stroyData != null)
        {
            //数据快照
            MyGirl.sceneMgr.yj.data.plotCopy.Copy();

            //资源检测
            check.Check(stroyData);
            // The callbacks are set before LoadingRes starts so that either outcome reaches this
            // page.
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = CheckResComplete;
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = CheckResFail;
            MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(check.GetVideoList(), check.GetAudioList(), check.GetPictureList(), true);
        }
    }
    /// <summary>
    /// 剧情退出
    /// </summary>
    private void EndStroy()
    {

    }

    /// <summary>
    /// 检测资源完成
    /// </summary>
    private void CheckResComplete()
    {
        //资源加载回调
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        // Both callbacks are cleared on either outcome, so a later load on the shared loading page
        // does not call back here.
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

        //开始剧情
        StartPlot();
    }
    /// <summary>
    /// 检测资源失败（加载失败，网络断开）
    /// </summary>
    private void CheckResFail()
    {
        //资源加载回调
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

        //弹出确定
        MyGirl.sceneMgr.yj.ui.tip.Open1("剧情资源下载失败", true, true);
    }

    /// <summary>
    /// 开始剧情
    /// </summary>
    private void StartPlot()
    {
        //停止背景音乐
        MyGirl.sound.StopBgMusic();

        //跳转
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);

        // stroyData must hold at least one entry, since entry 0 always opens the sequence.
        dialogueIDList.Add(stroyData[0].id);
        plot.Open();
        plot.SetData(stroyData[0]);
    }
    /// <summary>
    /// 下一个剧情(-1就结束)
    /// </summary>
    /// <param name="_dialogueID"></param>
    public void NextStroy(int _dialogueID)
    {
        //数据结算
        MyGirl.sceneMgr.yj.data.plotCopy.Settlement();

        // -1 ends the sequence: it stops plot, restarts the background music, switches back to the
        // story line page and submits.
        if (_dialogueID == -1)
        {
            //结束剧情
            plot.Close();

            //背景播放
            MyGirl.sound.PlayBgMusic();

            //跳转
            MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
            MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY);

            //提交
            MyGirl.commandMgr.yj.StroyLineFinish(stroyID, dialogueIDList, 0, 0);
        }
        else
        {
            //继续寻找下一个
            if (stroyData != null && stroyData.Length > 0)
            {
                // Linear search by id; an id that matches no entry leaves the current entry
                // showing and adds nothing to the list.
                for (int i = 0; i < stroyData.Length; i++)
                {
                    if (stroyData[i].id == _dialogueID)
                    {
                        Debug.Log("next dialogue : " + _dialogueID);
                        dialogueIDList.Add(_dialogueID);
                        // The new entry's pausehide flag is passed to plot.Clear before that entry
                        // is set.
                        plot.Clear(stroyData[i].pausehide);
                        plot.SetData(stroyData[i]);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 下一个剧情（指定当前数据对应下一个剧情）
    /// </summary>
    /// <param name="_dialogueID">当前数据</param>
    /// <param name="_nextID">下个id</param>
    public void NextStroy(int _dialogueID, int _nextID)
    {
        //数据结算
        MyGirl.sceneMgr.yj.data.plotCopy.Settlement();

        if (stroyData != null && stroyData.Length > 0)
        {
            for (int i = 0; i < stroyData.Length; i++)
            {
                if (stroyData[i].id == _dialogueID)
                {
                    Debug.Log("next dialogue : " + _dialogueID);
                    dialogueIDList.Add(_dialogueID);
                    plot.Clear(stroyData[i].pausehide);
                    plot.SetData(stroyData[i]);
                    return;
                }
            }
            // Falls back to _nextID when _dialogueID is not in the data; for example, a missing
            // 305 with _nextID -1 ends the sequence. The fallback does not run when stroyData is
            // null or empty.
            NextStroy(_nextID);
        }
    }

    /// <summary>
    /// 获取类型（1-战斗，2-对话）
    /// </summary>
    /// <returns></returns>
    public int GetSceneType()
    {
        ConfigDefYJ.YJEventInfo info = MyGirl.configMgr.yj.GetEvent(eventID);
        if (info != null)
        {
            return info.scene;
        }
        // With no event config, the type defaults to 1.
        return 1;
    }
}

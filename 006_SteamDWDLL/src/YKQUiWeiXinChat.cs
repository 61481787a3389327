/*
 * Lays out and paces the chat one story entry at a time. SetData places a message bubble or builds
 * the choice buttons, then either plays the entry's voice clip or starts a random
 * one-to-two-second wait. Run, driven each frame by the parent panel, detects the end of the clip
 * or the wait and asks the panel for the next entry through NextStroy(nextid). Bubbles stack
 * downward inside the chatList content, which grows and scrolls up as they overflow. Clear
 * destroys them and restores the sizes and positions captured in Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiWeiXinChat : MonoBehaviour
{
    public ScrollRect chatList;
    public ScrollRect btnList;

    /// <summary>
    /// Local x of the two bubble kinds inside the chat content; CHAT_SPACE_Y is the gap added below
    /// each bubble.
    /// </summary>
    private const float GIRL_CHAT_X = 115;
    private const float MY_CHAT_X = 540;
    private const float CHAT_SPACE_Y = 50;

    /// <summary>
    /// Original content sizes and positions, captured in Init and restored by Clear and BtnList, so
    /// Init must run before either.
    /// </summary>
    private float chatListContentWidth;
    private float chatListContentHeight;
    private Vector3 chatListPos;
    private float btnListContentWidth;
    private float btnListContentHeight;
    private Vector3 btnListPos;

    private ConfigDefYKQ.YKQStory stroyData;
    private List<YKQUiWeiXinSelectBtn> selectBtnList = new List<YKQUiWeiXinSelectBtn>();
    private List<YKQUiWeiXinChatItem> chatItemList = new List<YKQUiWeiXinChatItem>();
    private YKQUiWeiXinChatAudio myAudio;
    /// <summary>
    /// True only while a story voice clip is expected to be playing; Run uses it to tell a finished
    /// story clip from an idle source.
    /// </summary>
    private bool isPlayAudio;

    /// <summary>
    /// chatItemY is the y of the next bubble, starting at 0 and going negative. chatListHeight is
    /// the stacked height so far, compared with the content height to decide when to grow.
    /// </summary>
    private float chatItemY;
    private float chatListHeight;
    private ConfigDefYKQ.YKQStoryChooseAnswer dialogueData;
    private int nextID;
    /// <summary>
    /// Holds the Time.time stamp of a running wait, and 0 when none is running; nextTime is its
    /// random length.
    /// </summary>
    private float waitTime;
    private const float NEXT_TIME_MIN = 1f;
    private const float NEXT_TIME_MAX = 2f;
    private float nextTime;

    //Init
    public void Init()
    {
        btnList.gameObject.SetActive(false);

        chatListContentWidth = chatList.content.rect.width;
        chatListContentHeight = chatList.content.rect.height;
        chatListPos = chatList.content.transform.localPosition;

        btnListContentWidth = btnList.content.rect.width;
        btnListContentHeight = btnList.content.rect.height;
        btnListPos = btnList.content.transform.localPosition;

        myAudio = new YKQUiWeiXinChatAudio();
        myAudio.Init(this.gameObject, false);
    }

    //Run
    public void Run(float _time)
    {
        // A story clip has ended, naturally or because the source was stopped, so the story
        // advances.
        if (myAudio != null)
        {
            if (!myAudio.IsPlaying() && isPlayAudio)
            {
                AudioOver();
            }
        }

        // The wait compares the caller's _time against a Time.time stamp, so the panel must pass
        // the same clock. Example: a wait started at 10.0 with nextTime 1.4 advances on the first
        // Run where _time is 11.4 or later; waitTime is zeroed first so it fires once.
        if (waitTime > 0)
        {
            if (_time - waitTime >= nextTime)
            {
                waitTime = 0;
                MyGirl.sceneMgr.ykq.ui.weiXin.NextStroy(stroyData.nextid);
            }
        }
    }

    //清空
    public void Clear()
    {
        // Resets layout and timers so the next SetData starts at y 0 in an empty list.
        // DestroyImmediate removes the old objects at once, before new ones can be instantiated in
        // the same frame.
        isPlayAudio = false;
        chatItemY = 0;
        chatListHeight = 0;

        stroyData = null;
        dialogueData = null;
        nextID = 0;
        waitTime = 0;

        for (int i = 0; i < chatItemList.Count; i++)
        {
            DestroyImmediate(chatItemList[i].gameObject);
        }
        chatItemList.Clear();

        for (int i = 0; i < selectBtnList.Count; i++)
        {
            DestroyImmediate(selectBtnList[i].gameObject);
        }
        selectBtnList.Clear();
        chatList.content.transform.localPosition = chatListPos;
        chatList.content.sizeDelta = new Vector2(chatListContentWidth, chatListContentHeight);
        btnList.gameObject.SetActive(false);
        btnList.content.transform.localPosition = btnListPos;
        btnList.content.sizeDelta = new Vector2(btnListContentWidth, btnListContentHeight);

        myAudio.Clear();
    }

    //设置录音数据
    public void SetRecordData(ConfigDefYKQ.YKQStory _stroyData)
    {
        // Replay variant of SetData: it draws the bubble only, with no StartData, audio, wait or
        // choice list, so nothing calls NextStroy afterwards.
        stroyData = _stroyData;

        if (stroyData.textpos > 0 && !string.IsNullOrEmpty(stroyData.text))
        {
            if (stroyData.textpos == 2)
            {
                MyChat();
            }
            else if (stroyData.textpos == 1)
            {
                GirlChat();
            }
        }
    }

    //设置数据
    public void SetData(ConfigDefYKQ.YKQStory _stroyData)
    {
        stroyData = _stroyData;

        // Opens the step that the panel's NextStroy closes with EndData.
        MyGirl.sceneMgr.ykq.data.roleCopy.StartData();

        // Text takes precedence over choices. textpos 2 draws with the weiXinMyChat prefab and
        // waits one to two seconds, and textpos 1 draws with weiXinGirlChat and plays the voice.
        // Only entries without text build the choice buttons, which wait for the player instead of
        // advancing.
        if (stroyData.textpos > 0 && !string.IsNullOrEmpty(stroyData.text))
        {
            if (stroyData.textpos == 2)
            {
                MyChat();
                StartWaitNext();
            }
            else if (stroyData.textpos == 1)
            {
                GirlChat();
                Audio();
            }
        }
        else if (stroyData.textselect != null && stroyData.textselect.Count > 0)
        {
            BtnList();
        }
    }

    //主角发信息
    private void MyChat()
    {
        if (MyGirl.sceneMgr.ykq.resources.weiXinMyChat != null)
        {
            ChatItem(MyGirl.sceneMgr.ykq.resources.weiXinMyChat, MY_CHAT_X);
        }
    }

    //女主发信息
    private void GirlChat()
    {
        if (MyGirl.sceneMgr.ykq.resources.weiXinGirlChat != null)
        {
            ChatItem(MyGirl.sceneMgr.ykq.resources.weiXinGirlChat, GIRL_CHAT_X);
        }
    }

    //聊天项目
    private void ChatItem(GameObject _chatObj, float _startX)
    {
        GameObject obj = Instantiate(_chatObj, chatList.content.transform) as GameObject;
        obj.transform.localScale = Vector3.one;
        YKQUiWeiXinChatItem item = obj.GetComponent<YKQUiWeiXinChatItem>();
        item.Init();
        chatItemList.Add(item);

        // Line count is the ceiling of text length over characters per line. Example: 25
        // characters at 12 per line give 25 / 12 = 2, plus 1 for the remainder, so 3 lines.
        int chatTextLine = item.GetTextLineMax();
        int line = stroyData.text.Length / chatTextLine;
        if (stroyData.text.Length % chatTextLine > 0)
        {
            line++;
        }
        item.SetLine(line);
        item.SetData(stroyData.text, stroyData.voice, (ulong)stroyData.voicedelay);

        // Each bubble sits at the current y, then y moves down by its height plus the 50-unit gap.
        item.transform.localPosition = new Vector3(_startX, chatItemY, 0);
        chatItemY -= item.GetHeight() + CHAT_SPACE_Y;
        chatListHeight += item.GetHeight() + CHAT_SPACE_Y;

        // When the stack outgrows the content, the content is resized to the stack height and
        // moved up by the overflow so the newest bubble stays in view. Example: content 800 high
        // and a stack of 900 give addHeight 100; a next bubble step of 150 makes 1050 against 900,
        // moving it up another 150.
        if (chatListHeight > chatList.content.rect.height)
        {
            float addHeight = chatListHeight - chatList.content.rect.height;

            chatList.content.sizeDelta = new Vector2(chatListContentWidth, chatListHeight);

            Vector3 pos = chatList.content.transform.localPosition;
            pos.y += addHeight;
            chatList.content.transform.localPosition = pos;
        }
    }

    //音频播放
    private void Audio()
    {
        // The voice name is used both to fetch the asset bundle and as the clip name inside it.
        // With no voice or no bundle, the entry falls back to the timed wait so the story still
        // advances.
        if (!string.IsNullOrEmpty(stroyData.voice))
        {
            Debug.Log("Audio : " + stroyData.voice);

            AssetBundle assetBundle = MyGirl.resourcesMgr.load.GetResources(stroyData.voice);
            if (assetBundle != null)
            {
                // Set before Play so Run starts watching for the clip's end.
                isPlayAudio = true;
                myAudio.Stop();
                myAudio.SetClip(assetBundle.LoadAsset<AudioClip>(stroyData.voice), (ulong)stroyData.voicedelay);
                myAudio.Play();
            }
            else
            {
                StartWaitNext();
            }
        }
        else
        {
            StartWaitNext();
        }
    }

    //音频结束
    private void AudioOver()
    {
        // Cleared first so Run does not trigger this again on the next frame.
        isPlayAudio = false;

        myAudio.Stop();

        MyGirl.sceneMgr.ykq.ui.weiXin.NextStroy(stroyData.nextid);
    }

    //聊天音频播放
    public void PlayChatAudio(string _audio, ulong _delay)
    {
        // Replays a bubble's voice without touching isPlayAudio, so on its own it never advances
        // the story. If a story clip is still playing, it is replaced; Run then sees the source
        // playing until the replay ends and advances at that point.
        if (!string.IsNullOrEmpty(_audio))
        {
            AssetBundle assetBundle = MyGirl.resourcesMgr.load.GetResources(_audio);
            if (assetBundle != null)
            {
                myAudio.Stop();
                myAudio.SetClip(assetBundle.LoadAsset<AudioClip>(_audio), _delay);
                myAudio.Play();
            }
        }
    }

    //音频加速
    public void AudioSpeed()
    {
        // Skip control: while a story clip plays, it jumps straight to AudioOver and the next
        // entry; during a timed wait it does nothing.
        if (myAudio != null && isPlayAudio == true)
        {
            AudioOver();
        }
    }

    //按钮列表
    private void BtnList()
    {
        // Old buttons are destroyed and the list content reset before rebuilding, so repeated
        // calls do not stack buttons.
        for (int i = 0; i < selectBtnList.Count; i++)
        {
            DestroyImmediate(selectBtnList[i].gameObject);
        }
        selectBtnList.Clear();
        btnList.content.transform.localPosition = btnListPos;
        btnList.content.sizeDelta = new Vector2(btnListContentWidth, btnListContentHeight);

        if (MyGirl.sceneMgr.ykq.resources.weiXinSelectBtn != null)
        {
            float x = 0;
            float h = 0;
            for (int i = 0; i < stroyData.textselect.Count; i++)
            {
                bool isShow = false;

                // A choice is shown when it has no condition, or when its condition script
                // analyses as an IF or IF_EXPRESSION that holds; any other result type hides it.
                if (string.IsNullOrEmpty(stroyData.textselect[i].func))
                {
                    isShow = true;
                }
                else
                {
                    ZL_StringCodeDef.AnalysisResult ar = MyGirl.stringCode.Analysis(stroyData.textselect[i].func);
                    if (ar.type == ZL_StringCodeDef.AnalysisType.IF || ar.type == ZL_StringCodeDef.AnalysisType.IF_EXPRESSION)
                    {
                        if (ar.isTrue)
                        {
                            isShow = true;
                        }
                    }
                }

                if (isShow)
                {
                    GameObject obj = Instantiate(MyGirl.sceneMgr.ykq.resources.weiXinSelectBtn, btnList.content.transform) as GameObject;
                    obj.transform.localScale = Vector3.one;
                    // Despite its name, x is the vertical offset: buttons stack downward by the
                    // height of each btnImg. Example: three visible buttons 80 high sit at 0, -80
                    // and -160, giving h 240.
                    obj.transform.localPosition = new Vector3(0, x, btnList.content.transform.localPosition.z);
                    YKQUiWeiXinSelectBtn selectBtn = obj.GetComponent<YKQUiWeiXinSelectBtn>();
                    selectBtn.Init();
                    // Every button gets the entry's nextid as its fallback target for
                    // NextStroy(int, int).
                    selectBtn.SetData(stroyData.textselect[i], stroyData.nextid);
                    selectBtnList.Add(selectBtn);

                    x -= selectBtn.btnImg.rectTransform.rect.height;
                    h += selectBtn.btnImg.rectTransform.rect.height;
                }
            }

            // The content only grows past its original height: with h 240 and an original of 200
            // it becomes 240, and with h 150 it stays 200.
            if (h > btnListContentHeight)
            {
                btnList.content.sizeDelta = new Vector2(btnListContentWidth, h);
            }

            // The list opens only when the button prefab is present.
            btnList.gameObject.SetActive(true);
        }
    }

    //选择按钮点击
    public void SelectBtnClick(ConfigDefYKQ.YKQStoryChooseAnswer _dialogueData, int _nextID)
    {
        // Stores the pick for GetSelectDialogueData and GetSelectNextID, which the panel's send
        // button reads.
        nextID = _nextID;
        dialogueData = _dialogueData;
        btnList.gameObject.SetActive(false);
        MyGirl.sceneMgr.ykq.ui.weiXin.ChatSelectBtnCLick(_dialogueData.text);
    }

    //发送结果
    public void SendSelect()
    {
        // Sends the stored pick directly: it runs the result script, then advances with the answer
        // id and the stored fallback, the same steps as the panel's send button.
        if (dialogueData != null)
        {
            if (!string.IsNullOrEmpty(dialogueData.result))
            {
                MyGirl.stringCode.Analysis(dialogueData.result);
            }

            MyGirl.sceneMgr.ykq.ui.weiXin.NextStroy(dialogueData.id, nextID);
        }
    }

    //获得选择的对话数据
    public ConfigDefYKQ.YKQStoryChooseAnswer GetSelectDialogueData()
    {
        return dialogueData;
    }

    //获得选择的下一步ID
    public int GetSelectNextID()
    {
        return nextID;
    }

    //是否可以开启按钮列表
    public bool IsCanOpenBtnList()
    {
        // Decides whether the panel's input button may open the choice list.
        if (stroyData.textselect != null && stroyData.textselect.Count > 0)
        {
            return true;
        }

        return false;
    }

    //开始等待播放下一个文本
    private void StartWaitNext()
    {
        // Random.Range with float arguments gives a value from 1 to 2 inclusive; the start is
        // stamped with Time.time, which Run compares against.
        nextTime = UnityEngine.Random.Range(NEXT_TIME_MIN, NEXT_TIME_MAX);
        waitTime = Time.time;
    }
}

/*
 * Drives a phone-style chat screen. SetData takes one story entry and either adds a chat bubble on
 * the player side or the girl side, or shows a column of reply buttons; SetRecordData only adds
 * bubbles, for replaying a saved conversation. After a player bubble, or a girl bubble with no
 * playable voice, StartWaitNext stamps Time.time, and Run calls the phone's NextStroy once a
 * random 1 to 2 second gap has passed. A girl voice instead advances the story when Run sees
 * playback stop. Init must run first, since it captures the content sizes and positions that Clear
 * and BtnList restore and creates the audio helper.
 */
using static ConfigDefYKQ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ZL_StringCodeDef;

public class YKQUiPhoneChat : MonoBehaviour
{
    public ScrollRect chatList;
    public ScrollRect btnList;

    private List<YKQUiPhoneSelectBtn> selectBtnList = new List<YKQUiPhoneSelectBtn>();
    private List<YKQUiPhoneChatItem> chatItemList = new List<YKQUiPhoneChatItem>();

    /// <summary>
    /// X offsets inside the chatList content for girl-side and player-side bubbles; CHAT_SPACE_Y is
    /// the gap left below every bubble.
    /// </summary>
    private const float GIRL_CHAT_X = 115f;
    private const float MY_CHAT_X = 540f;
    private const float CHAT_SPACE_Y = 50f;
    /// <summary>
    /// Original content size and position, captured in Init so Clear and BtnList can put the scroll
    /// views back to their starting state.
    /// </summary>
    private float chatListContentWidth;
    private float chatListContentHeight;

    private Vector3 chatListPos;
    private float btnListContentWidth;
    private float btnListContentHeight;
    private Vector3 btnListPos;

    private YKQStory stroyData;
    private YKQUiPhoneChatAudio myAudio;
    /// <summary>
    /// True only while a girl voice started by Audio is pending; Run uses it to tell a finished
    /// story voice from plain silence.
    /// </summary>
    private bool isPlayAudio;

    /// <summary>
    /// chatItemY is the top y of the next bubble, starting at 0 and moving down; chatListHeight is
    /// the total height of all bubbles plus gaps so far.
    /// </summary>
    private float chatItemY;
    private float chatListHeight;

    private YKQStoryChooseAnswer dialogueData;
    private int nextID;

    public void Init()
    {
        btnList.gameObject.SetActive(false);

        chatListContentWidth = chatList.content.rect.width;
        chatListContentHeight = chatList.content.rect.height;
        chatListPos = chatList.content.transform.localPosition;

        btnListContentWidth = btnList.content.rect.width;
        btnListContentHeight = btnList.content.rect.height;
        btnListPos = btnList.content.transform.localPosition;

        myAudio = new YKQUiPhoneChatAudio();
        myAudio.Init(this.gameObject, false);
    }

    /// <summary>
    /// waitTime is the Time.time at which a timed wait began, with 0 meaning no wait; nextTime is
    /// that wait's length in seconds.
    /// </summary>
    private float waitTime = 0;
    private const float NEXT_TIME_MIN = 1;
    private const float NEXT_TIME_MAX = 2;
    private float nextTime = 0;

    public void Run(float _time)
    {
        // IsPlaying reads the AudioSource directly, so Init must have run. When playback stops
        // with isPlayAudio still set, AudioOver advances the story; it clears the flag, so this
        // fires once per voice.
        if(myAudio != null && myAudio.IsPlaying() == false)
        {
            if(isPlayAudio == true)
            {
                AudioOver();
            }
        }
        // waitTime comes from Time.time, so _time must be on the same clock. Example: a wait
        // started at 10.0 with nextTime 1.4 advances on the first Run where _time is at least
        // 11.4.
        if(waitTime > 0)
        {
            if(_time - waitTime >= nextTime)
            {
                // Cleared before NextStroy so this entry fires once; clearing afterwards would
                // also wipe any wait that the call itself starts.
                waitTime = 0;
                MyGirl.sceneMgr.ykq.ui.phone.NextStroy(stroyData.nextid);
            }
        }
    }

    /// <summary>
    /// Returns the view to its Init state and stops audio. DestroyImmediate removes the bubbles and
    /// buttons in the same frame, so a conversation built right after starts on empty content.
    /// </summary>
    public void Clear()
    {
        isPlayAudio = false;

        chatItemY = 0;
        chatListHeight = 0;

        stroyData = null;
        dialogueData = null;
        nextID = 0;

        waitTime = 0;

        for (int i = 0; i < chatItemList.Count; i++)
        {
            GameObject.DestroyImmediate(chatItemList[i].gameObject);
        }
        chatItemList.Clear();

        for (int i = 0; i < selectBtnList.Count; i++)
        {
            GameObject.DestroyImmediate(selectBtnList[i].gameObject);
        }
        selectBtnList.Clear();

        chatList.content.transform.localPosition = chatListPos;
        chatList.content.sizeDelta = new Vector2(chatListContentWidth, chatListContentHeight);

        btnList.gameObject.SetActive(false);
        btnList.content.transform.localPosition = btnListPos;
        btnList.content.sizeDelta = new Vector2(btnListContentWidth, btnListContentHeight);

        myAudio.Clear();
    }

    /// <summary>
    /// Replay path: textpos 2 adds a player bubble and textpos 1 a girl bubble. It never plays
    /// voice, starts a wait or shows buttons, so the caller steps through the record itself. Empty
    /// text or any other textpos adds nothing.
    /// </summary>
    public void SetRecordData(YKQStory _stroyData)
    {
        stroyData = _stroyData;

        if(stroyData.textpos > 0 && string.IsNullOrEmpty(stroyData.text) == false)
        {
            if(stroyData.textpos == 2)
            {
                MyChat();
            }
            else if(stroyData.textpos == 1)
            {
                GirlChat();
            }
        }
    }

    public void SetData(YKQStory _stroyData)
    {
        stroyData = _stroyData;
        // Called for every live entry, before any bubble or button is built.
        MyGirl.sceneMgr.ykq.data.roleCopy.StartData();
        // Text takes priority: an entry with text and textpos 1 or 2 never shows its textselect
        // buttons. An entry with text and a different positive textpos adds nothing and starts no
        // wait.
        if (stroyData.textpos > 0 && string.IsNullOrEmpty(stroyData.text) == false)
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
        else if(stroyData.textselect != null && stroyData.textselect.Count > 0)
        {
            BtnList();
        }
    }

    /// <summary>
    /// With no prefab loaded, no bubble is added, but SetData still starts the wait that follows.
    /// </summary>
    private void MyChat()
    {
        if (MyGirl.sceneMgr.ykq.resources.phoneMyChat != null)
        {
            ChatItem(MyGirl.sceneMgr.ykq.resources.phoneMyChat, MY_CHAT_X);
        }
    }

    private void GirlChat()
    {
        if (MyGirl.sceneMgr.ykq.resources.phoneGirlChat != null)
        {
            ChatItem(MyGirl.sceneMgr.ykq.resources.phoneGirlChat, GIRL_CHAT_X);
        }
    }

    private void ChatItem(GameObject _chatObj, float _startX)
    {
        GameObject chatObj = GameObject.Instantiate(_chatObj, chatList.content.transform);
        chatObj.transform.localScale = Vector3.one;
        YKQUiPhoneChatItem chatItem = chatObj.GetComponent<YKQUiPhoneChatItem>();
        chatItem.Init();
        chatItemList.Add(chatItem);

        // The line count is the text length divided by characters per line, rounded up. For
        // example, 30 characters with 12 per line gives 2 with remainder 6, so 3 lines.
        // GetTextLineMax must be above zero.
        int lineMax = chatItem.GetTextLineMax();
        int line = stroyData.text.Length / lineMax;
        if(stroyData.text.Length % lineMax > 0)
        {
            line++;
        }
        chatItem.SetLine(line);

        chatItem.SetData(stroyData.text, stroyData.voice, (ulong)stroyData.voicedelay);

        // The bubble sits at the current stack bottom, then the cursor moves down by its height
        // plus the gap. Heights 120 and 80 put bubbles at y 0 and y -170.
        chatItem.transform.localPosition = new Vector3(_startX, chatItemY, 0f);
        chatItemY -= (chatItem.GetHeight() + CHAT_SPACE_Y);

        chatListHeight += (chatItem.GetHeight() + CHAT_SPACE_Y);
        // Once the stack outgrows the content, the content is resized to the stack height and
        // moved up by the excess so the newest bubble stays in view. For example, content 600 and
        // stack 650 gives height 650, moved up 50.
        if(chatListHeight > chatList.content.rect.height)
        {
            float changeY = chatListHeight - chatList.content.rect.height;
            chatList.content.sizeDelta = new Vector2(chatListContentWidth, chatListHeight);

            Vector3 pos = chatList.content.transform.localPosition;
            pos.y += changeY;
            chatList.content.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Loads the voice from the asset bundle of the same name. A missing voice name or bundle falls
    /// back to the timed wait, so the conversation still advances.
    /// </summary>
    private void Audio()
    {
        if(string.IsNullOrEmpty(stroyData.voice) == false)
        {
            Debug.Log("Audio : " + stroyData.voice);
            AssetBundle res = MyGirl.resourcesMgr.load.GetResources(stroyData.voice);
            if(res != null)
            {
                isPlayAudio = true;
                // Stopping first cuts off whatever is playing, including a clip started from a
                // bubble's voice button, before the new clip and its delay are set.
                myAudio.Stop();
                myAudio.SetClip(res.LoadAsset<AudioClip>(stroyData.voice), (ulong)stroyData.voicedelay);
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

    private void AudioOver()
    {
        // The flag is cleared before NextStroy, so Run cannot call this again for the same voice.
        isPlayAudio = false;
        myAudio.Stop();
        MyGirl.sceneMgr.ykq.ui.phone.NextStroy(stroyData.nextid);
    }

    /// <summary>
    /// Replays a bubble's voice on demand without setting isPlayAudio. If a story voice is still
    /// pending, the flag stays set, so the story advances when this replacement clip ends instead.
    /// </summary>
    public void PlayChatAudio(string _audio, ulong _delay)
    {
        if (string.IsNullOrEmpty(_audio) == false)
        {
            AssetBundle res = MyGirl.resourcesMgr.load.GetResources(_audio);
            if (res != null)
            {
                myAudio.Stop();
                myAudio.SetClip(res.LoadAsset<AudioClip>(_audio), _delay);
                myAudio.Play();
            }
        }
    }

    /// <summary>
    /// Skips the pending story voice and advances at once. It does nothing during a timed wait or
    /// when no voice is pending.
    /// </summary>
    public void AudioSpeed()
    {
        if(myAudio != null && isPlayAudio == true)
        {
            AudioOver();
        }
    }

    /// <summary>
    /// Rebuilds the reply buttons from scratch. If the button prefab is missing, the list stays
    /// hidden and the story does not advance from this entry.
    /// </summary>
    private void BtnList()
    {
        for (int i = 0; i < selectBtnList.Count; i++)
        {
            GameObject.DestroyImmediate(selectBtnList[i].gameObject);
        }
        selectBtnList.Clear();
        btnList.content.transform.localPosition = btnListPos;
        btnList.content.sizeDelta = new Vector2(btnListContentWidth, btnListContentHeight);

        if (MyGirl.sceneMgr.ykq.resources.phoneSelectBtn != null)
        {
            float y = 0;
            float h = 0;
            for (int i = 0; i < stroyData.textselect.Count; i++)
            {
                // An option with an empty func is always shown. Otherwise the string-code result
                // must be an IF or IF_EXPRESSION that evaluated true; any other analysis type
                // hides it.
                bool set = false;
                if (string.IsNullOrEmpty(stroyData.textselect[i].func))
                {
                    set = true;
                }
                else
                {
                    ZL_StringCodeDef.AnalysisResult result = MyGirl.stringCode.Analysis(stroyData.textselect[i].func);
                    if (result.type == ZL_StringCodeDef.AnalysisType.IF || result.type == ZL_StringCodeDef.AnalysisType.IF_EXPRESSION)
                    {
                        if (result.isTrue)
                        {
                            set = true;
                        }
                    }
                }

                if (set)
                {
                    GameObject selectBtnObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.phoneSelectBtn, btnList.content.transform);
                    selectBtnObj.transform.localScale = Vector3.one;
                    selectBtnObj.transform.localPosition = new Vector3(0, y, btnList.content.transform.localPosition.z);
                    YKQUiPhoneSelectBtn selectBtnComp = selectBtnObj.GetComponent<YKQUiPhoneSelectBtn>();
                    selectBtnComp.Init();
                    // Every button gets the same entry nextid; the answer data itself tells them
                    // apart.
                    selectBtnComp.SetData(stroyData.textselect[i], stroyData.nextid);
                    selectBtnList.Add(selectBtnComp);
                    // Buttons stack downward by their image height, and h keeps the total.
                    y -= selectBtnComp.btnImg.rectTransform.rect.height;
                    h += selectBtnComp.btnImg.rectTransform.rect.height;
                }
            }
            // The content grows only past its original height. For example, 4 buttons of 90 give
            // 360, which replaces an original 300.
            if(h > btnListContentHeight)
            {
                btnList.content.sizeDelta = new Vector2(btnListContentWidth, h);
            }
            btnList.gameObject.SetActive(true);
        }
    }

    private void StartWaitNext()
    {
        // Unity's float Random.Range here gives a wait between 1 and 2 seconds.
        nextTime = Random.Range(NEXT_TIME_MIN, NEXT_TIME_MAX);
        waitTime = Time.time;
    }
}

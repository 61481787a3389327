/*
 * Draws one girl's WeiXin chat. Open clears the page, names the girl, draws her saved
 * conversations as bubbles separated by split lines, then calls CheckContinueSelect. Live lines
 * arrive through AddChat, which draws only for the girl currently open, and a DrawSplitLine call
 * just before it puts a split line first. The nested MsgBar shows a step's options, holds the
 * picked one until the send button is pressed, then passes the IDs back to the WeiXin
 * conversation. Every bubble and line stacks downward through AddItem, which grows the scroll
 * content and shifts it so the newest entry stays in view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//消息界面 微信聊天页
public class YJUiMessageChatPage : MonoBehaviour
{
    //底部消息栏：选择项按钮，选中的文字，发送按钮
    [System.Serializable]
    public class MsgBar
    {
        public Text sendText;
        public Button sendBtn;
        public Transform btnRoot;                                   // 选择按钮的根节点
        public YJUiStroyPlotSelectListBtn selectBtnPrefab;          // 选择按钮 预制体

        /// <summary>
        /// SetData creates these buttons and Clear destroys them, so the list holds only buttons
        /// currently shown.
        /// </summary>
        List<YJUiStroyPlotSelectListBtn> btnList = new List<YJUiStroyPlotSelectListBtn>();
        /// <summary>
        /// Select sets this and SendBtnClick consumes it, so pressing send does nothing until a
        /// choice is picked, and each pick is sent at most once.
        /// </summary>
        bool isCanSend;
        int girlID;
        int eventID;
        int stroyID;
        int chooseID;
        int nextID;

        public void Init()
        {
            // Init must run only once per bar, because each call adds another click listener.
            sendBtn.onClick.AddListener(SendBtnClick);

            Clear();
        }

        public void Clear()
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                // Immediate destruction removes the old buttons before SetData creates new ones in
                // the same frame.
                Object.DestroyImmediate(btnList[i].gameObject);
            }
            btnList.Clear();
            btnRoot.gameObject.SetActive(false);

            sendText.text = string.Empty;
            isCanSend = false;
            girlID = 0;
            eventID = 0;
            stroyID = 0;
            chooseID = 0;
            nextID = 0;
        }

        //显示选择项
        public void SetData(ConfigDefYJ.YJStory _stroyData, int _girlID, int _eventID, int _stroyID)
        {
            // Starting with Clear drops any choice that was picked but not yet sent.
            Clear();

            if (selectBtnPrefab != null)
            {
                // Buttons stack downward from y 0: with heights 60 and 80 they sit at 0 and -60.
                float y = 0;
                for (int i = 0; i < _stroyData.textselect.Count; i++)
                {
                    GameObject obj = Object.Instantiate(selectBtnPrefab.gameObject, btnRoot);
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = new Vector3(0, y, 0);
                    YJUiStroyPlotSelectListBtn btn = obj.GetComponent<YJUiStroyPlotSelectListBtn>();
                    btn.Init();
                    // Every button receives the step's single nextid together with its own option
                    // text and the three conversation IDs.
                    btn.SetWeiXinData(_stroyData.textselect[i], _stroyData.nextid, _girlID, _eventID, _stroyID);
                    btnList.Add(btn);

                    y -= btn.GetHeight();
                }

                // The root is shown only when a prefab is set; without one the bar stays hidden
                // and no option can be picked.
                btnRoot.gameObject.SetActive(true);
            }
        }

        //选择按钮点击（结果脚本已由按钮执行），文字放进消息栏，等待发送
        public void Select(string _text, int _girlID, int _eventID, int _stroyID, int _chooseID, int _nextID)
        {
            // Hiding the options stops a second pick; the IDs stay stored until the send button
            // uses them.
            btnRoot.gameObject.SetActive(false);

            sendText.text = _text;
            girlID = _girlID;
            eventID = _eventID;
            stroyID = _stroyID;
            chooseID = _chooseID;
            nextID = _nextID;
            isCanSend = true;
        }

        //发送：对话继续到选中的那一步
        void SendBtnClick()
        {
            if (isCanSend)
            {
                // The flag is reset before handing off, so repeated clicks cannot send the same
                // choice twice.
                isCanSend = false;
                MyGirl.sound.PlayBtnSound();

                // The stored choice goes back to the running WeiXin conversation; Clear afterwards
                // empties the text and zeroes the IDs.
                MyGirl.sceneMgr.yj.stroyMsg.weiXin.Select(girlID, eventID, stroyID, chooseID, nextID);

                Clear();
            }
        }
    }

    public YJUiMessageChatItem girlChatPrefab;      // 女孩的聊天 预制体
    public YJUiMessageChatItem myChatPrefab;        // 主角的聊天 预制体
    public Image splitLinePrefab;                   // 分割线 预制体
    public ScrollRect chatScroll;
    public Text nameText;
    public MsgBar msgBar = new MsgBar();

    /// <summary>
    /// This gap follows every item, split lines included.
    /// </summary>
    const float CHAT_SPACE_Y = 20;

    /// <summary>
    /// The content's position and size at Init; Clear restores them so each opening starts at the
    /// top with the original height.
    /// </summary>
    Vector3 scrollPos;
    float scrollWidth;
    float scrollHeight;
    /// <summary>
    /// The y of the next item, always zero or negative, falling by item height plus gap.
    /// </summary>
    float chatItemY;
    /// <summary>
    /// The heights plus gaps drawn so far, compared with the content height to decide when to grow.
    /// </summary>
    float currentScrollHeight;

    List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// Zero means no chat is open, and AddChat then draws nothing.
    /// </summary>
    int girlID;
    /// <summary>
    /// DrawSplitLine sets this and the next AddChat consumes it, whether or not that call draws.
    /// </summary>
    bool isSplitLine;

    public void Init()
    {
        // These are read before Close runs Clear, so they capture the layout as set up in the
        // scene.
        scrollPos = chatScroll.content.localPosition;
        scrollWidth = chatScroll.content.rect.width;
        scrollHeight = chatScroll.content.rect.height;

        msgBar.Init();

        // Close clears and hides, so the page starts empty and inactive.
        Close();
    }

    public void Clear()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i]);
        }
        itemList.Clear();

        chatScroll.content.localPosition = scrollPos;
        chatScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

        chatItemY = 0f;
        currentScrollHeight = 0f;

        nameText.text = string.Empty;
        girlID = 0;
        isSplitLine = false;

        msgBar.Clear();
    }

    //打开女孩的聊天：先画记录，再让进行中的对话补上选择项
    public void Open(int _girlID)
    {
        Clear();

        girlID = _girlID;

        ConfigDefYJ.YJCharacter config = MyGirl.configMgr.yj.GetCharacter(girlID);
        if (config != null)
        {
            nameText.text = config.name;
        }

        gameObject.SetActive(true);

        CreateRecord();

        // This runs after CreateRecord, so a pending choice that the history skipped is handled
        // below the drawn record.
        MyGirl.sceneMgr.yj.stroyMsg.weiXin.CheckContinueSelect(girlID);
    }

    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }

    //新的聊天，只画当前打开的女孩的
    public void AddChat(int _girlID, int _eventID, int _stroyID, int _stepID)
    {
        // Only the open girl's lines are drawn; girlID 0 means the page is closed.
        if (girlID != 0 && _girlID == girlID)
        {
            ConfigDefYJ.YJStory stroyData = GetStroy(_stroyID, _stepID);
            if (stroyData != null)
            {
                if (isSplitLine)
                {
                    SplitLine();
                }

                ChatItem(stroyData);

                // A step with options fills the message bar as well as drawing its own text.
                if (stroyData.textselect != null && stroyData.textselect.Count > 0)
                {
                    msgBar.SetData(stroyData, _girlID, _eventID, _stroyID);
                }
            }
        }

        // The marker is reset even when nothing was drawn, so a split line meant for another girl
        // is not placed before this girl's next line.
        isSplitLine = false;
    }

    //新对话的第一句前画分割线；女孩由接着的 AddChat 决定，所以这里只做记号
    public void DrawSplitLine()
    {
        isSplitLine = true;
    }

    //聊天记录
    void CreateRecord()
    {
        // Each entry is one conversation: entries with steps get a split line before them, and
        // entries without steps draw nothing.
        List<YJDataMessageWeiXin> list = MyGirl.sceneMgr.yj.data.message.GetWeiXinList(girlID);
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].stepList != null && list[i].stepList.Count > 0)
                {
                    SplitLine();

                    for (int j = 0; j < list[i].stepList.Count; j++)
                    {
                        ConfigDefYJ.YJStory stroyData = GetStroy(list[i].stroyID, list[i].stepList[j]);
                        // 进行中的对话最后一步如果是选择项，由 CheckContinueSelect 再画一次，这里跳过
                        bool isWaitSelect = j == list[i].stepList.Count - 1 && list[i].state == YJDataMessageDef.WEIXIN_STATE_RUNING
                            && stroyData != null && stroyData.textselect != null && stroyData.textselect.Count > 0;
                        // Steps missing from the config are skipped without drawing anything.
                        if (stroyData != null && !isWaitSelect)
                        {
                            ChatItem(stroyData);
                        }
                    }
                }
            }
        }
    }

    ConfigDefYJ.YJStory GetStroy(int _stroyID, int _stepID)
    {
        // The story is looked up by its ID as a string, and the step by a linear search on id; the
        // result is null if either is missing.
        ConfigDefYJ.YJStory[] stroyInfo = MyGirl.configMgr.yj.GetStroyInfo(_stroyID.ToString());
        if (stroyInfo != null)
        {
            for (int i = 0; i < stroyInfo.Length; i++)
            {
                if (stroyInfo[i].id == _stepID)
                {
                    return stroyInfo[i];
                }
            }
        }

        return null;
    }

    //聊天项目：textpos 2 是主角（靠右），其他是女孩（靠左）；没有文字和语音的不画
    void ChatItem(ConfigDefYJ.YJStory _stroyData)
    {
        // Returning here places nothing, so an empty step adds no height and no gap.
        if (string.IsNullOrEmpty(_stroyData.text) && string.IsNullOrEmpty(_stroyData.voice))
        {
            return;
        }

        bool isMy = _stroyData.textpos == 2;
        YJUiMessageChatItem prefab = isMy ? myChatPrefab : girlChatPrefab;
        if (prefab != null)
        {
            GameObject obj = Instantiate(prefab.gameObject, chatScroll.content.transform);
            obj.transform.localScale = Vector3.one;
            YJUiMessageChatItem item = obj.GetComponent<YJUiMessageChatItem>();
            item.Init();
            item.SetData(_stroyData.text, _stroyData.voice);

            float x = 0;
            if (isMy)
            {
                // The player's bubble is right-aligned: content width 600, bubble 300 and icon 80
                // give x 220. Girl bubbles stay at x 0 and get the girl's icon instead.
                x = scrollWidth - item.itemImg.rectTransform.rect.width - item.GetIconWidth();
            }
            else
            {
                ConfigDefYJ.YJCharacter config = MyGirl.configMgr.yj.GetCharacter(girlID);
                if (config != null)
                {
                    item.SetIcon(MyGirl.resourcesMgr.load.GetIconResources(config.icon));
                }
            }

            // The height is read after SetData has filled the item.
            AddItem(obj, x, item.GetHeight());
        }
    }

    //分割线
    void SplitLine()
    {
        if (splitLinePrefab != null)
        {
            GameObject obj = Instantiate(splitLinePrefab.gameObject, chatScroll.content.transform);
            obj.transform.localScale = Vector3.one;

            // Uses the prefab's height, not the clone's.
            AddItem(obj, 0, splitLinePrefab.rectTransform.rect.height);
        }
    }

    //往下排列，内容超出时加高并上移，保持最新一条可见
    void AddItem(GameObject _obj, float _x, float _height)
    {
        _obj.transform.localPosition = new Vector3(_x, chatItemY, 0);
        itemList.Add(_obj);

        chatItemY -= _height + CHAT_SPACE_Y;
        currentScrollHeight += _height + CHAT_SPACE_Y;

        // With content height 800 and items 300 tall, the third item brings the total to 960: the
        // content grows to 960 and moves up by 160. The next item brings it to 1280 and moves it
        // up by 320.
        if (currentScrollHeight > chatScroll.content.rect.height)
        {
            float addHeight = currentScrollHeight - chatScroll.content.rect.height;

            // The width is reset to the Init width each time.
            chatScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);

            Vector3 pos = chatScroll.content.localPosition;
            pos.y += addHeight;
            chatScroll.content.localPosition = pos;
        }
    }
}

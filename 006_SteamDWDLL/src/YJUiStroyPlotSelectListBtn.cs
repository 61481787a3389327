/*
 * One choice button. SetStroyData or SetWeiXinData fills its label and sets what a click does.
 * Every click first plays the button sound and, if present, passes the choice's result string to
 * MyGirl.stringCode. After that, STROY asks the story UI for the next entry, while WEIXIN hands
 * the choice and its ids to the chat page's message bar. Pointer down and up swap the sprite and
 * text colour for a pressed look, using values captured in Init, so Init must run before the
 * button is used.
 */
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYJ;
using UnityEngine.EventSystems;

public class YJUiStroyPlotSelectListBtn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    enum BtnType
    {
        NULL = 0,       // 没有
        STROY,          // 剧情
        WEIXIN,         // 微信
    }

    public Sprite downSprite;               // 按下图片
    public Button btn;                      // 按钮
    public Image btnImg;                    // 图片
    public Text contentText;                // 文字
    private Sprite upSprite;                // 松开图片
    private Color contentTextNormalColor;   // 文字平常颜色
    /// <summary>
    /// Pressed text colour; the released colour is whatever the Text had at Init.
    /// </summary>
    private Color contentTextDownColor = new Color32(255, 229, 229, 255);      // 文字按下颜色
    private BtnType btnType = BtnType.NULL; // 按钮类型
    private YJStoryChoose chooseData;       // 选择数据
    private int nextID = 0;                 // 下一个剧情ID
    private int girlID = 0;                 // 女孩ID
    private int eventID = 0;                // 事件ID
    private int stroyID = 0;                // 剧情ID

    // 初始化
    public void Init()
    {
        // The sprite present at Init is the released look that OnPointerUp restores.
        upSprite = btn.GetComponent<Image>().sprite;
        btn.onClick.AddListener(BtnClick);
        contentText.text = string.Empty;
        nextID = 0;
        contentTextNormalColor = contentText.color;
        btnType = BtnType.NULL;
    }
    // 按钮点击
    private void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The result string is passed to Analysis before the story or chat moves on.
        if (!string.IsNullOrEmpty(chooseData.result)){
            MyGirl.stringCode.Analysis(chooseData.result);
        }
        if (btnType == BtnType.STROY){
            // Sends the chosen option's id together with the entry's nextid.
            MyGirl.sceneMgr.yj.ui.stroy.NextStroy(chooseData.id, nextID);
        }else if (btnType == BtnType.WEIXIN){
            MyGirl.sceneMgr.yj.ui.message.chatPage.msgBar.Select(chooseData.text, girlID, eventID, stroyID, chooseData.id, nextID);
        }
    }
    // 图片按下
    public void OnPointerDown(PointerEventData _data)
    {
        btn.GetComponent<Image>().sprite = downSprite;
        contentText.color = contentTextDownColor;
    }
    // 图片松开
    public void OnPointerUp(PointerEventData _data)
    {
        btn.GetComponent<Image>().sprite = upSprite;
        contentText.color = contentTextNormalColor;
    }
    // 设置剧情数据
    public void SetStroyData(YJStoryChoose _chooseData, int _nextID)
    {
        // A null choice leaves the type, data and label unchanged.
        if (_chooseData != null)
        {
            btnType = BtnType.STROY;
            chooseData = _chooseData;
            nextID = _nextID;
            contentText.text = chooseData.text;
        }
    }
    // 设置微信数据
    public void SetWeiXinData(YJStoryChoose _chooseData, int _nextID, int _girlID, int _eventID, int _stroyID)
    {
        if (_chooseData != null)
        {
            btnType = BtnType.WEIXIN;
            chooseData = _chooseData;
            nextID = _nextID;
            girlID = _girlID;
            eventID = _eventID;
            stroyID = _stroyID;
            contentText.text = chooseData.text;
        }
    }
    // 获得高度
    public float GetHeight()
    {
        // Height and width come from the button image's rect; the list layout steps by the height.
        return btnImg.rectTransform.rect.height;
    }
    // 获得宽度
    public float GetWidth()
    {
        return btnImg.rectTransform.rect.width;
    }
}

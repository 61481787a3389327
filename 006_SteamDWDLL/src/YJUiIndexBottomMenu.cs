/*
 * Wires the index page's bottom buttons. Init attaches a click handler to each and sets its fixed
 * label, and UpdateUi toggles the message and mail badges from game data. Every handler plays the
 * button sound, then opens its target page before closing the index page. The message and chapter
 * buttons also stop the background music first. Run and Clear do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiIndexBottomMenu : MonoBehaviour {

    public Button loveBtn;
    public Button galleryBtn;
    public Text galleryBtnText;
    public Button ShopBtn;
    public Text ShopBtnText;
    public Button bagBtn;
    public Text bagBtnText;
    public Button messageBtn;
    public Text messageBtnText;
    public Image messageBtnTip;
    public Button barrierBtn;
    public Text barrierBtnText;
    public Button mailBtn;
    public Text mailBtnText;
    public Image mailBtnTip;
    public Button luckDrawBtn;//招聘
    public Text luckDrawBtnText;
    public Button companyBtn;//公司
    public Text companyBtnText;

    /**
    * 初始化
    */
    public void Init() {
        // loveBtn gets no label text here, unlike the other buttons.
        loveBtn.onClick.AddListener(LoveBtnClick);

        //畫廊
        galleryBtn.onClick.AddListener(GalleryBtnClick);
        galleryBtnText.text = "畫廊";

        //商城
        ShopBtn.onClick.AddListener(ShopBtnClick);
        ShopBtnText.text = "商城";

        //背包
        bagBtn.onClick.AddListener(BagBtnClick);
        bagBtnText.text = "背包";

        //通訊
        messageBtn.onClick.AddListener(MessageBtnClick);
        messageBtnText.text = "通訊";
        // Badges start hidden; UpdateUi decides whether they show.
        messageBtnTip.gameObject.SetActive(false);

        //關卡
        barrierBtn.onClick.AddListener(BarrierBtnClick);
        barrierBtnText.text = "關卡";

        //郵件
        mailBtn.onClick.AddListener(MailBtnClick);
        mailBtnText.text = "郵件";
        mailBtnTip.gameObject.SetActive(false);
        //招聘
        luckDrawBtn.onClick.AddListener(LuckDrawBtnClick);
        luckDrawBtnText.text = "招聘";
        //company
        companyBtn.onClick.AddListener(CompanyBtnClick);
        companyBtnText.text = "公司";
    }

    /**
    * 循环
    */
    public void Run(float _time) {

    }

    /**
    * 清理
    */
    public void Clear() {
        
    }

    /**
     * 更新显示
     */
    public void UpdateUi() {
        //消息
        messageBtnTip.gameObject.SetActive(false);
        // The badge is hidden first and shown again if either the phone or the WeiXin message flow
        // reports running, so each call recomputes it from current data.
        if (MyGirl.sceneMgr.yj.data.message.IsRuningPhone() || MyGirl.sceneMgr.yj.data.message.IsRuningWeiXin()) {
            messageBtnTip.gameObject.SetActive(true);
        }

        //邮件
        mailBtnTip.gameObject.SetActive(false);
        // Mail uses the same hide-then-show pattern and shows the badge while IsHaveNewMail is
        // true.
        if (MyGirl.sceneMgr.yj.data.mail.IsHaveNewMail()) {
            mailBtnTip.gameObject.SetActive(true);
        }
    }

    /**
     * 显示
     */
    public void Open() {
        // Open and Close only toggle the menu's active state and touch no data.
        this.gameObject.SetActive(true);
    }

    /**
     * 关闭
     */
    public void Close() {
        this.gameObject.SetActive(false);
    }

    /**
     * 罗曼
     */
    private void LoveBtnClick() {
        MyGirl.sound.PlayBtnSound();

        // Opening the target page before closing the index page is the order every handler here
        // follows.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    /**
     * 畫廊
     */
    private void GalleryBtnClick() {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.GALLERY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    /**
     * 商城
     */
    private void ShopBtnClick() {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    /**
     * 背包
     */
    private void BagBtnClick() {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.BAG);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    /**
     * 通讯
     */
    private void MessageBtnClick() {
        MyGirl.sound.PlayBtnSound();
        // The music stops before switching to the message page, as for the chapter button but
        // unlike the gallery, shop, bag, mail, LUCKDRAW and company buttons.
        MyGirl.sound.StopBgMusic();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.MESSAGE);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    /**
     * 关卡
     */
    private void BarrierBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sound.StopBgMusic();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.CHAPTER);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    /**
     * 邮件
     */
    private void MailBtnClick() {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.MAIL);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }
    //招聘
    private void LuckDrawBtnClick() {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.LUCKDRAW);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }
    //公司
    private void CompanyBtnClick() {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.COMPANY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }
}

/*
 * Sets up the game scene's subsystems and drives the first data load after entering the game. Init
 * creates or initializes resources, code, data, timer, story messages, UI and sound, then asks for
 * the player's info. Run passes the frame time to the timer, the story messages and the UI. The
 * first call to CheckIsInitFirst after Init opens a wait mask and sends twelve list requests. Each
 * reply is expected to call InitDataFinish, which counts them; when all have arrived it removes
 * the mask, refreshes the bottom menu and starts the guide.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJ : MonoBehaviour
{
    public YJResources resources;
    public YJCode code;
    public YJData data;
    public YJTimer timer;
    public YJStroyMessage stroyMsg;
    public YJUi ui;
    public YJSound sound;

    /// <summary>
    /// isInitFirst is true from Init until the first CheckIsInitFirst. isInitData is true only
    /// while that load is waiting for replies.
    /// </summary>
    private bool isInitFirst; //游戏是否函初次始化
    private bool isInitData; //初始化数据
    private int initDataTotal;
    private int initDataCount; //初始化次数

    /// <summary>
    /// The plain-class subsystems are created anew on every call. resources and ui are component
    /// references that are only initialized here, so they must be assigned before Init runs or the
    /// calls throw.
    /// </summary>
    public void Init()
    {
        MyGirl.dataMgr.login.SetIsBackToSceneLogin(false);

        //Resources
        resources.Init();

        //Code
        code = new YJCode();
        code.Init();

        //Data
        data = new YJData();
        data.Init();

        //Timer
        timer = new YJTimer();
        timer.Init();

        //StroyMsg
        stroyMsg = new YJStroyMessage();
        stroyMsg.Init();

        //Ui
        ui.Init();

        //Sound
        sound = new YJSound();
        sound.Init();

        //获取角色信息
        isInitFirst = true;
        isInitData = false;
        initDataTotal = 0;
        initDataCount = 0;
        MyGirl.commandMgr.yj.GetMyInfo();
    }

    public void Destroy()
    {

    }

    public void Run(float _time)
    {
        // The null checks let Run be called before Init has created timer and stroyMsg; they are
        // simply skipped.
        if (timer != null)
        {
            timer.Run(_time);
        }

        if (stroyMsg != null)
        {
            stroyMsg.Run(_time);
        }

        if (ui != null)
        {
            ui.Run(_time);
        }
    }

    public void ExitToLogin()
    {
        // These calls assume Init has run. Only ui.effect is cleared here; the rest of the UI is
        // left as it is.
        data.Clear();
        timer.Clear();
        stroyMsg.Clear();
        ui.effect.Clear();
        sound.Clear();
    }

    //是否初次进入游戏
    public void CheckIsInitFirst()
    {
        // Later calls do nothing until Init sets the flag again.
        if (isInitFirst)
        {
            //WaitMask
            MyGirl.sceneMgr.waitMask.SetData(MyGirl.sceneMgr.yj.resources.GetYJRoot(), 0.0f);
            MyGirl.sceneMgr.waitMask.Open("遊戲初始化中");

            isInitFirst = false;
            isInitData = true;
            // Role info goes to the SDK only on that channel, and only when the SDK object exists
            // and reports it is initialized.
            if (MyGirl.dataMgr.login.IsJQDaLuChannel() && MyGirl.sdkMgr.jq != null && MyGirl.sdkMgr.jq.IsInit())
            {
                MyGirl.sdkMgr.jq.RoleInfo();
            }

            //初始化数据
            initDataTotal = 12;
            initDataCount = 0;
            MyGirl.commandMgr.yj.GetEquipList();
            MyGirl.commandMgr.yj.GetShopList();
            MyGirl.commandMgr.yj.GetSignInfo();
            MyGirl.commandMgr.yj.GetActivityList();
            MyGirl.commandMgr.yj.GetWeiXinRecordList();
            MyGirl.commandMgr.yj.GetPhoneRecordList();
            MyGirl.commandMgr.yj.GetStroyLine();
            MyGirl.commandMgr.yj.GetMailList();
            MyGirl.commandMgr.yj.GetWardrobeList();
            MyGirl.commandMgr.yj.GetCharacterList();
            MyGirl.commandMgr.yj.GetChapterList();
            MyGirl.commandMgr.yj.GetGalleryList();
        }
    }

    //初始化数据结束
    public void InitDataFinish()
    {
        // Calls outside the load window are ignored, so replies arriving after completion cannot
        // run the finish steps again.
        if (isInitData)
        {
            initDataCount += 1;
            if (initDataCount == initDataTotal)
            {
                isInitData = false;
                MyGirl.sceneMgr.waitMask.Clear();
                MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();

                //开始新手引导
                MyGirl.sceneMgr.yj.ui.guide.StartGuide();
                // The activity panel opens only when the guide did not start.
                if (!MyGirl.sceneMgr.yj.ui.guide.IsGuideNow())
                {
                    MyGirl.sceneMgr.yj.ui.index.activity.Open();
                }
            }
        }
    }
}

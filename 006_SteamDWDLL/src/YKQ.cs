/*
 * Sets up the main game scene and requests its data through MyGirl.commandMgr.ykq in two steps.
 * Init builds the recharge, time, code and data objects, initialises the resources and ui already
 * assigned on the component, sets the background clip, and asks for the player's info.
 * GetMyInfoFinish handles each reply by refreshing the role display; on the first reply after Init
 * it also requests every other data list. Run forwards the frame time to the ui and the time
 * controller.
 */
using UnityEngine;

public class YKQ : MonoBehaviour
{
    public YKQTimeController timeController;
    public YKQCode code;
    public YKQData data;
    public YKQResources resources;
    public YKQUi ui;
    public RechargeMgr recharge;

    /// <summary>
    /// Set at the end of Init so that only the first GetMyInfoFinish after it sends the follow-up
    /// requests; later replies only refresh the role info.
    /// </summary>
    private bool isInitFirst = false;

    public YKQ()
    {

    }

    public void Init()
    {
        MyGirl.dataMgr.login.SetIsBackToSceneLogin(false);

        recharge = new RechargeMgr();
        recharge.Init();

        timeController = new YKQTimeController();
        timeController.Init();
        timeController.Start();

        code = new YKQCode();
        code.Init();

        data = new YKQData();
        data.Init();

        // resources and ui are not created here, so they must already be assigned before Init
        // runs.
        resources.Init();

        ui.Init();

        BgMusic();

        isInitFirst = true;
        MyGirl.commandMgr.ykq.GetMyInfo();
    }

    public void Destroy()
    {
        
    }

    public void Run(float _time)
    {
        if(ui != null)
        {
            ui.Run(_time);
        }

        if(timeController != null)
        {
            timeController.Run(_time);
        }
    }

    public void GetMyInfoFinish()
    {
        ui.UpdateRoleInfo();

        if(MyGirl.dataMgr.login.IsJQDaLuChannel() && MyGirl.sdkMgr.jq != null && MyGirl.sdkMgr.jq.IsInit())
        {
            MyGirl.sdkMgr.jq.RoleInfo();
        }

        if(isInitFirst)
        {
            isInitFirst = false;

            ui.gameSet.UpdateUi();
            ui.index.CheckFirstVideo();
            MyGirl.commandMgr.ykq.GetStroyLine();
            // Uses the week held in data.role at the moment the reply is handled.
            MyGirl.commandMgr.ykq.GetCalendar(data.role.week);
            MyGirl.commandMgr.ykq.GetEventList();
            MyGirl.commandMgr.ykq.GetWeiXinRecordList();
            MyGirl.commandMgr.ykq.GetPhoneRecordList();
            MyGirl.commandMgr.ykq.GetEquipList();
            MyGirl.commandMgr.ykq.GetSignInfo();
            MyGirl.commandMgr.ykq.GetMemoryList();
            MyGirl.commandMgr.ykq.GetMemorandumList();
            MyGirl.commandMgr.ykq.GetEventDataList();
            MyGirl.commandMgr.ykq.GetShopList();
            MyGirl.commandMgr.ykq.GetActivityList();
            MyGirl.commandMgr.ykq.GetLiveInfo();
            MyGirl.commandMgr.ykq.GetWardrobeList();
        }
    }

    private void BgMusic()
    {
        if(MyGirl.sceneMgr.ykq.resources.bgMusic != null)
        {
            MyGirl.sound.SetBgMusic(MyGirl.sceneMgr.ykq.resources.bgMusic);
        }
    }
}

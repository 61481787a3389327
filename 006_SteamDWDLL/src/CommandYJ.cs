/*
 * Connects the game's network messages to its data and UI. Each request method fills a RenveVik
 * CS_ message from its arguments and passes it to SendCmd, and each Rt method takes the matching
 * SC_ reply or push and applies it. Most Rt handlers follow one shape: a result of 0 means
 * success, and then, only while MyGirl.dataMgr.stroy.IsYJ() holds and MyGirl.sceneMgr.yj is not
 * null, the reply is saved into a sceneMgr.yj.data store before the UI parts that read it are
 * refreshed. Any other result is logged with the reply type name, sometimes after a UI fail call.
 * RtSessionOpen stores the session id and starts heart and check; RtSessionClose ends them, closes
 * the connection and opens the LOGIN scene. All state the handlers read or change is reached
 * through MyGirl.
 */
using UnityEngine;
using System.Collections.Generic;
using static ConfigDefYJ;
using DG.Tweening;
using static SceneDef;

/// <summary>
/// Request methods and Rt handlers come in pairs named after the same action, such as ShopBuy and
/// RtShopBuy. Some handlers, like RtEquipChange or RtNewMail, stand alone and take messages that no
/// method here requests.
/// </summary>
public class CommandYJ : CommandBase
{
    public CommandYJ()
    { 

    }

    public override void Init()
    {

    }

    /// <summary>
    /// Sends an empty CS_SESSION_OPEN. Whether the session actually started is decided in
    /// RtSessionOpen from the sessionId it returns, not here.
    /// </summary>
    public void SessionOpen()
    {
        RenveVik.CS_SESSION_OPEN buff = new RenveVik.CS_SESSION_OPEN();
        SendCmd(buff);
    }

    /// <summary>
    /// A non-null, non-empty sessionId counts as success. For that case the id is stored, heart and
    /// check are started, and the loading scene is told. A null or empty id counts as failure:
    /// heart is ended and the stored id is overwritten with string.Empty.
    /// </summary>
    public void RtSessionOpen(RenveVik.SC_SESSION_OPEN _buff)
    {
        if (!string.IsNullOrEmpty(_buff.sessionId))
        {
            MyGirl.dataMgr.stroy.SaveStroySessionID(_buff.sessionId);
            // Heart and check start only after the id is saved. RtSessionClose ends both again.
            MyGirl.netMgr.heart.Start();
            MyGirl.netMgr.check.Start();
            // When startAndLoading is null the session still counts as open, with heart and check
            // running, but no SessionOpen notification is made.
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.SessionOpen();
            }
        }
        else
        {
            // On this path only heart is ended; check is left as it was.
            MyGirl.netMgr.heart.End();
            MyGirl.dataMgr.stroy.SaveStroySessionID(string.Empty);
        }
    }

    /// <summary>
    /// Sends an empty CS_SESSION_CLOSE. RtQuitGame reaches this through MyGirl.commandMgr.yj after
    /// a successful logout.
    /// </summary>
    public void SessionClose()
    {
        RenveVik.CS_SESSION_CLOSE buff = new RenveVik.CS_SESSION_CLOSE();
        SendCmd(buff);
    }

    /// <summary>
    /// Tears down the session without reading any result field, so every close reply runs the full
    /// teardown. The order is: clear the wait mask, end heart and check, reset the net phase to
    /// NULL, close the connection, clear the login session id, mark the net as disconnected, and
    /// store the close type. After that the LOGIN scene is opened.
    /// </summary>
    public void RtSessionClose(RenveVik.SC_SESSION_CLOSE _buff)
    {
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.netMgr.heart.End();
        MyGirl.netMgr.check.End();
        // The phase is set to NULL before Close, so the phase already reads NULL while the
        // connection is being closed.
        MyGirl.netMgr.SetNetPhase(NetDef.NetPhase.NULL);
        MyGirl.netMgr.Close();
        MyGirl.dataMgr.login.ClearLoginSessionID();
        MyGirl.dataMgr.net.SetIsConnect(false);
        // The reply's type field is kept through SaveSessionCloseType after the connection state
        // is cleared. Code that runs after this reads it from dataMgr.net.
        MyGirl.dataMgr.net.SaveSessionCloseType(_buff.type);

        // ExitToLogin runs only when IsYJ() holds and sceneMgr.yj exists. OpenScene(LOGIN) below
        // runs in every case, whether or not ExitToLogin ran.
        if (MyGirl.dataMgr.stroy.IsYJ())
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ExitToLogin();
            }
        }

        MyGirl.sceneMgr.OpenScene(SceneType.LOGIN);
    }

    /// <summary>
    /// _sign is copied unchanged into the sign field; no empty or null check is made here.
    /// </summary>
    public void Login(string _sign)
    {
        RenveVik.CS_Login buff = new RenveVik.CS_Login();
        buff.sign = _sign;
        SendCmd(buff);
    }

    /// <summary>
    /// On result 0 the loading scene's LoginComplete is called if startAndLoading exists. Any other
    /// result is only logged, so the loading scene waits without being told of the failure.
    /// </summary>
    public void RtLogin(RenveVik.SC_Login _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.LoginComplete();
            }
        }
        else
        {
            Debug.Log("SC_Login : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty CS_LoginOut. The session close that follows is started from RtQuitGame, not
    /// here.
    /// </summary>
    public void QuitGame()
    {
        RenveVik.CS_LoginOut buff = new RenveVik.CS_LoginOut();
        SendCmd(buff);
    }

    /// <summary>
    /// A successful logout closes the session only when IsYJ() holds and sceneMgr.yj is not null.
    /// In any other state a result of 0 causes no action at all.
    /// </summary>
    public void RtQuitGame(RenveVik.SC_LoginOut _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    // The back-to-login flag is stored before SessionClose is sent, so it is
                    // already set when the close reply is handled.
                    MyGirl.dataMgr.login.SetIsBackToSceneLogin(true);
                    MyGirl.commandMgr.yj.SessionClose();
                }
            }
        }
        else
        {
            Debug.Log("SC_LoginOut : " + _buff.result);
        }
    }

    /// <summary>
    /// Reads no result field. Every entry in resourcelist is stored by its type, name and ver, and
    /// a null list is skipped. StartLoading is called only on a reply whose end flag is true, even
    /// when that reply's list is null. For example, a reply with three entries and end false stores
    /// three entries and starts nothing.
    /// </summary>
    public void RtResource(RenveVik.SC_GameResource _buff)
    {
        if (_buff.resourcelist != null)
        {
            for (int i = 0; i < _buff.resourcelist.Length; i++)
            {
                // Each entry is indexed three times. The array is read in order, so entries are
                // saved in the order the server sent them.
                MyGirl.dataMgr.loading.SaveLoadingInfo(_buff.resourcelist[i].type, _buff.resourcelist[i].name, _buff.resourcelist[i].ver);
            }
        }

        // end is checked after the entries are saved, so the last batch is stored before
        // StartLoading runs.
        if(_buff.end)
        {
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.StartLoading();
            }
        }
    }

    /// <summary>
    /// Sends an empty CS_LoadingFinish. The reply type SC_GameProcess is handled by RtStart.
    /// </summary>
    public void LoadingFinish()
    {
        RenveVik.CS_LoadingFinish buff = new RenveVik.CS_LoadingFinish();
        SendCmd(buff);
    }

    /// <summary>
    /// On result 0 the loading scene's StartStroy is called if startAndLoading exists; otherwise
    /// the result is logged.
    /// </summary>
    public void RtStart(RenveVik.SC_GameProcess _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.StartStroy();
            }
        }
        else
        {
            Debug.Log("SC_GameProcess : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty CS_PlayerInfo. RtGetMyInfo applies the returned playerinfo.
    /// </summary>
    public void GetMyInfo()
    {
        RenveVik.CS_PlayerInfo buff = new RenveVik.CS_PlayerInfo();
        SendCmd(buff);
    }

    /// <summary>
    /// On success the whole playerinfo is saved into data.role first, and the UI parts are then
    /// refreshed from it. CheckIsInitFirst is called last, after the background, role info and
    /// wardrobe have been updated.
    /// </summary>
    public void RtGetMyInfo(RenveVik.SC_PlayerInfo _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.role.SaveRoleInfo(_buff.playerinfo);

                    // indexBgID is read after SaveRoleInfo, so the background video follows the
                    // value that just arrived rather than the previous one.
                    MyGirl.sceneMgr.yj.ui.index.ChangeBgVideo(MyGirl.sceneMgr.yj.data.role.indexBgID);
                    MyGirl.sceneMgr.yj.ui.UpdateRoleInfo();
                    MyGirl.sceneMgr.yj.ui.company.wardrobe.UpdateUi();
                    MyGirl.sceneMgr.yj.CheckIsInitFirst();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerInfo : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty CS_PlayerItemList. RtGetEquipList stores the item list it returns.
    /// </summary>
    public void GetEquipList()
    {
        RenveVik.CS_PlayerItemList buff = new RenveVik.CS_PlayerItemList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish is called before the result is checked, so it runs once for every reply,
    /// including a failed one. The other initial Get...List handlers start the same way.
    /// </summary>
    public void RtGetEquipList(RenveVik.SC_PlayerItemList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    // The list is saved before the bag, gallery info and role info refresh,
                    // because those refreshes read the stored list.
                    MyGirl.sceneMgr.yj.data.bag.SaveEquipList(_buff.itemList);
                    MyGirl.sceneMgr.yj.ui.bag.UpdateUi();
                    MyGirl.sceneMgr.yj.ui.gallery.myInfo.UpdateUi();
                    MyGirl.sceneMgr.yj.ui.UpdateRoleInfo();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerItemList : " + _buff.result);
        }
    }

    /// <summary>
    /// Reads no result field. type 0 adds the listed items and type 1 removes them. Any other type
    /// changes no data, but the three refresh calls below still run.
    /// </summary>
    public void RtEquipChange(RenveVik.SC_PlayerItemChange _buff)
    {
        if (MyGirl.dataMgr.stroy.IsYJ())
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                if(_buff.type == 0)
                {
                    MyGirl.sceneMgr.yj.data.bag.AddEquip(_buff.itemList);
                }
                else if (_buff.type == 1)
                {
                    MyGirl.sceneMgr.yj.data.bag.DelEquip(_buff.itemList);
                }

                MyGirl.sceneMgr.yj.ui.bag.UpdateUi();
                MyGirl.sceneMgr.yj.ui.gallery.myInfo.UpdateUi();
                MyGirl.sceneMgr.yj.ui.UpdateRoleInfo();
            }
        }
    }


    #region ///////////////////////////////////////////////

    /// <summary>
    /// _ID and _count go into itemid and itemcount as given; no range check is made here.
    /// </summary>
    public void UseEquip(int _ID,int _count)
    {
        RenveVik.CS_PlayerUseItem buff = new RenveVik.CS_PlayerUseItem();
        buff.itemid = _ID;
        buff.itemcount = _count;
        SendCmd(buff);
    }

    /// <summary>
    /// On success equipUse gets the item id and count echoed in the reply, not the values sent by
    /// UseEquip. On failure it gets the result code through UseFail before the log line.
    /// </summary>
    public void RtUseEquip(RenveVik.SC_PlayerUseItem _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.bag.equipUse.UseComplete(_buff.itemid, _buff.itemcount);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.bag.equipUse.UseFail(_buff.result);
                }
            }

            Debug.Log("SC_PlayerUseItem : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Unlike UseEquip, the amount goes into a field named count, and the _weiXin string is passed
    /// unchanged as wechatid.
    /// </summary>
    public void UseWeiXinEquip(int _ID, int _count, string _weiXin)
    {
        RenveVik.CS_WXVideoChat buff = new RenveVik.CS_WXVideoChat();
        buff.itemid = _ID;
        buff.count = _count;
        buff.wechatid = _weiXin;
        SendCmd(buff);
    }

    /// <summary>
    /// Mirrors RtUseEquip but reports to equipWeiXinUse and reads the count field.
    /// </summary>
    public void RtUseWeiXinEquip(RenveVik.SC_WXVideoChat _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.bag.equipWeiXinUse.UseComplete(_buff.itemid, _buff.count);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.bag.equipWeiXinUse.UseFail(_buff.result);
                }
            }

            Debug.Log("SC_WXVideoChat : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_MarketChargeList. RtGetShopList stores both lists from the reply.
    /// </summary>
    public void GetShopList()
    {
        RenveVik.CS_MarketChargeList buff = new RenveVik.CS_MarketChargeList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first, whatever the result. On success chargeList and buyitemList are
    /// stored by two separate calls before the shop UI refreshes, so the refresh sees both.
    /// </summary>
    public void RtGetShopList(RenveVik.SC_MarketChargeList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.shop.SaveBuyID(_buff.chargeList);
                    MyGirl.sceneMgr.yj.data.shop.SaveBuyCount(_buff.buyitemList);
                    MyGirl.sceneMgr.yj.ui.shop.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_MarketChargeList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// _ID goes to id and _count to count. The reply's id is later passed to buyPower, so it has to
    /// identify the bought entry.
    /// </summary>
    public void ShopBuy(int _ID,int _count)
    {
        RenveVik.CS_MarketItem buff = new RenveVik.CS_MarketItem();
        buff.count = _count;
        buff.id = _ID;
        SendCmd(buff);
    }

    /// <summary>
    /// Both equipBuy and tip.buyPower are told of every outcome. On failure equipBuy gets the
    /// result code while buyPower gets the reply's id, not the code.
    /// </summary>
    public void RtShopBuy(RenveVik.SC_MarketItem _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.shop.equipBuy.BuyComplete();
                    MyGirl.sceneMgr.yj.ui.tip.buyPower.BuyComplete(_buff.id);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.shop.equipBuy.BuyFail(_buff.result);
                    MyGirl.sceneMgr.yj.ui.tip.buyPower.BuyFail(_buff.id);
                }
            }

            Debug.Log("SC_MarketItem : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerSignInfo. RtGetSignInfo stores the day and type it returns.
    /// </summary>
    public void GetSignInfo()
    {
        RenveVik.CS_PlayerSignInfo buff = new RenveVik.CS_PlayerSignInfo();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first, whatever the result. On success SaveSign receives the reply's day
    /// and type, and the sign panel on the index UI is then refreshed.
    /// </summary>
    public void RtGetSignInfo(RenveVik.SC_PlayerSignInfo _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.sign.SaveSign(_buff.day, _buff.type);
                    MyGirl.sceneMgr.yj.ui.index.sign.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerSignInfo : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerSign, so no day or item is chosen on this side.
    /// </summary>
    public void Sign()
    {
        RenveVik.CS_PlayerSign buff = new RenveVik.CS_PlayerSign();
        SendCmd(buff);
    }

    public void RtSign(RenveVik.SC_PlayerSign _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerSign : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_BillActivityList. The full list comes back to RtGetActivityList.
    /// </summary>
    public void GetActivityList()
    {
        RenveVik.CS_BillActivityList buff = new RenveVik.CS_BillActivityList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success the full list replaces the stored activities through
    /// SaveList, and then UpdateList redraws the activity panel.
    /// </summary>
    public void RtGetActivityList(RenveVik.SC_BillActivityList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.activity.SaveList(_buff.playeractivitylist);
                    MyGirl.sceneMgr.yj.ui.index.activity.UpdateList();
                }
            }
        }
        else
        {
            Debug.Log("SC_BillActivityList : " + _buff.result);
        }
    }

    /// <summary>
    /// The bool returned by SaveAddList chooses the refresh. true leads to UpdateList, the same
    /// call RtGetActivityList makes after a full save; false leads to UpdateUi.
    /// </summary>
    public void RtActivityAdd(RenveVik.SC_BillActivityAddList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    bool isAll = MyGirl.sceneMgr.yj.data.activity.SaveAddList(_buff.playeractivitylist);
                    if(isAll)
                    {
                        MyGirl.sceneMgr.yj.ui.index.activity.UpdateList();
                    }   
                    else
                    {
                        MyGirl.sceneMgr.yj.ui.index.activity.UpdateUi();
                    }
                }
            }
        }
        else
        {
            Debug.Log("SC_BillActivityAddList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// The activity id goes into taskid.
    /// </summary>
    public void ActivityPrize(int _ID)
    {
        RenveVik.CS_BillActivityReward buff = new RenveVik.CS_BillActivityReward();
        buff.taskid = _ID;
        SendCmd(buff);
    }

    public void RtActivityPrize(RenveVik.SC_BillActivityReward _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }
        }
        else
        {
            Debug.Log("SC_BillActivityReward : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// _key is passed unchanged as applykey; no trimming or empty check is made here.
    /// </summary>
    public void Exchange(string _key)
    {
        RenveVik.CS_PlayerApplyKey buff = new RenveVik.CS_PlayerApplyKey();
        buff.applykey = _key;
        SendCmd(buff);
    }

    public void RtExchange(RenveVik.SC_PlayerApplyKey _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                   
                }
            }
            Debug.Log("SC_PlayerApplyKey : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerWechatList. RtGetWeiXinRecordList stores the records.
    /// </summary>
    public void GetWeiXinRecordList()
    {
        RenveVik.CS_PlayerWechatList buff = new RenveVik.CS_PlayerWechatList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success SaveWeiXin stores the list, and CheckFinish runs on
    /// stroyMsg.weiXin only after that, so it sees the stored records.
    /// </summary>
    public void RtGetWeiXinRecordList(RenveVik.SC_PlayerWechatList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.message.SaveWeiXin(_buff.wechatlist);
                    MyGirl.sceneMgr.yj.stroyMsg.weiXin.CheckFinish();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Maps the four ids one to one: _girlID to personid, _eventID to affairid, _stroyID to storyid
    /// and _step to stepid.
    /// </summary>
    public void AddWeiXinRecord(int _girlID, int _eventID, int _stroyID, int _step)
    {
        RenveVik.CS_PlayerWechatAdd buff = new RenveVik.CS_PlayerWechatAdd();
        buff.personid = _girlID;
        buff.affairid = _eventID;
        buff.storyid = _stroyID;
        buff.stepid = _step;
        SendCmd(buff);
    }

    /// <summary>
    /// On success the record is always stored, but chat UI is drawn only when stepid is above 0.
    /// IsFirstWeiXinChat is asked after AddWeiXin, so the new record is already stored when it
    /// decides on the split line. For example, stepid 0 stores a record and draws nothing. stepid 3
    /// draws a split line if it is the first chat, and then adds the chat line.
    /// </summary>
    public void RtAddWeiXinRecord(RenveVik.SC_PlayerWechatAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.message.AddWeiXin(_buff.personid, _buff.affairid, _buff.storyid, _buff.stepid);
                    if(_buff.stepid > 0)
                    {
                        if(MyGirl.sceneMgr.yj.data.message.IsFirstWeiXinChat(_buff.personid, _buff.affairid, _buff.storyid))
                        {
                            MyGirl.sceneMgr.yj.ui.message.chatPage.DrawSplitLine();
                        }

                        MyGirl.sceneMgr.yj.ui.message.chatPage.AddChat(_buff.personid, _buff.affairid, _buff.storyid, _buff.stepid);
                    }
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatAdd : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Stores the started chat with step 0, the value RtAddWeiXinRecord skips when drawing. It then
    /// hands the three ids to stroyMsg.weiXin.StartWeiXin.
    /// </summary>
    public void RtWeiXinStart(RenveVik.SC_PlayerWechatStart _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.message.AddWeiXin(_buff.personid, _buff.affairid, _buff.storyid, 0);
                    MyGirl.sceneMgr.yj.stroyMsg.weiXin.StartWeiXin(_buff.personid, _buff.affairid, _buff.storyid);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatStart : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends the three ids of the chat being finished; no step is sent.
    /// </summary>
    public void WeiXinFinish(int _girlID, int _eventID, int _stroyID)
    {
        RenveVik.CS_PlayerWechatFinish buff = new RenveVik.CS_PlayerWechatFinish();
        buff.personid = _girlID;
        buff.affairid = _eventID;
        buff.storyid = _stroyID;
        SendCmd(buff);
    }

    /// <summary>
    /// The finish value from the reply is stored before stroyMsg.weiXin.Finish runs. The girl list
    /// and bottom menu refresh last, so both read the new state.
    /// </summary>
    public void RtWeiXinFinish(RenveVik.SC_PlayerWechatFinish _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.message.SaveWeiXinState(_buff.personid, _buff.affairid, _buff.storyid, _buff.finish);
                    MyGirl.sceneMgr.yj.stroyMsg.weiXin.Finish(_buff.personid, _buff.affairid, _buff.storyid);
                    MyGirl.sceneMgr.yj.ui.message.girlList.UpdateUi();
                    MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatFinish : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends all four ids, including the step, to start timing for that chat step.
    /// </summary>
    public void WeiXinTimeStart(int _girlID, int _eventID, int _stroyID, int _step)
    {
        RenveVik.CS_PlayerWechatStartTime buff = new RenveVik.CS_PlayerWechatStartTime();
        buff.personid = _girlID;
        buff.affairid = _eventID;
        buff.storyid = _stroyID;
        buff.stepid = _step;
        SendCmd(buff);
    }

    /// <summary>
    /// Only the three ids and remaintime reach StartTime; the step is not passed on from the reply.
    /// </summary>
    public void RtWeiXinTimeStart(RenveVik.SC_PlayerWechatStartTime _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.stroyMsg.weiXin.StartTime(_buff.personid, _buff.affairid, _buff.storyid, _buff.remaintime);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatStartTime : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Same ids as WeiXinTimeStart, sent with a different message type.
    /// </summary>
    public void WeiXinTimeEnd(int _girlID, int _eventID, int _stroyID, int _step)
    {
        RenveVik.CS_PlayerWechatFinishTime buff = new RenveVik.CS_PlayerWechatFinishTime();
        buff.personid = _girlID;
        buff.affairid = _eventID;
        buff.storyid = _stroyID;
        buff.stepid = _step;
        SendCmd(buff);
    }

    /// <summary>
    /// Passes remaintime from the reply to EndTime, in the same form as RtWeiXinTimeStart.
    /// </summary>
    public void RtWeiXinTimeEnd(RenveVik.SC_PlayerWechatFinishTime _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.stroyMsg.weiXin.EndTime(_buff.personid, _buff.affairid, _buff.storyid, _buff.remaintime);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatFinishTime : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerPhoneList. RtGetPhoneRecordList stores the records.
    /// </summary>
    public void GetPhoneRecordList()
    {
        RenveVik.CS_PlayerPhoneList buff = new RenveVik.CS_PlayerPhoneList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success the list is only stored; no UI refresh is made here.
    /// </summary>
    public void RtGetPhoneRecordList(RenveVik.SC_PlayerPhoneList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.message.SavePhone(_buff.phonelist);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// The same four values, including finish, go to both data.message.AddPhone and
    /// phonePage.AddPhone, so the stored record and the page entry start in the same state.
    /// </summary>
    public void RtPhoneStart(RenveVik.SC_PlayerPhoneStart _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.message.AddPhone(_buff.personid, _buff.affairid, _buff.storyid, _buff.finish);
                    MyGirl.sceneMgr.yj.ui.message.phonePage.AddPhone(_buff.personid, _buff.affairid, _buff.storyid, _buff.finish);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneStart : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends the three ids of the call being finished, like WeiXinFinish.
    /// </summary>
    public void PhoneFinish(int _girlID, int _eventID, int _stroyID)
    {
        RenveVik.CS_PlayerPhoneFinish buff = new RenveVik.CS_PlayerPhoneFinish();
        buff.personid = _girlID;
        buff.affairid = _eventID;
        buff.storyid = _stroyID;
        SendCmd(buff);
    }

    /// <summary>
    /// Follows RtWeiXinFinish, but the page state is set through phonePage.SetState instead of a
    /// stroyMsg call.
    /// </summary>
    public void RtPhoneFinish(RenveVik.SC_PlayerPhoneFinish _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.message.SavePhoneState(_buff.personid, _buff.affairid, _buff.storyid, _buff.finish);
                    MyGirl.sceneMgr.yj.ui.message.phonePage.SetState(_buff.personid, _buff.affairid, _buff.storyid, _buff.finish);
                    MyGirl.sceneMgr.yj.ui.message.girlList.UpdateUi();
                    MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneFinish : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerMainSchemeList. RtGetStroyLine stores what comes back.
    /// </summary>
    public void GetStroyLine()
    {
        RenveVik.CS_PlayerMainSchemeList buff = new RenveVik.CS_PlayerMainSchemeList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success SaveStroyLine receives mainid, state and unlocklist
    /// together, and the story line UI then refreshes.
    /// </summary>
    public void RtGetStroyLine(RenveVik.SC_PlayerMainSchemeList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.stroyLine.SaveStroyLine(_buff.mainid, _buff.state, _buff.unlocklist);
                    MyGirl.sceneMgr.yj.ui.stroyLine.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerMainSchemeList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Unlike RtGetStroyLine, it passes only mainid and state. No unlock list is part of this call.
    /// </summary>
    public void RtStroyLineAdd(RenveVik.SC_PlayerSchemeAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.stroyLine.AddStroyLine(_buff.mainid, _buff.state);
                    MyGirl.sceneMgr.yj.ui.stroyLine.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerSchemeAdd : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// type is always sent as 0 from here.
    /// </summary>
    public void StroyLineRun(int _ID)
    {
        RenveVik.CS_PlayerProcessScheme buff = new RenveVik.CS_PlayerProcessScheme();
        buff.schemeid = _ID;
        buff.type = 0;
        SendCmd(buff);
    }

    /// <summary>
    /// scenetype 1 and 2 both start the story with the reply's schemeid and storyid, and 3 does
    /// nothing. Any other scenetype is ignored without a log line. On failure the result code goes
    /// to StartStroyFail before logging.
    /// </summary>
    public void RtStroyLineRun(RenveVik.SC_PlayerProcessScheme _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    if (_buff.scenetype == 1)//开始故事
                    {
                        MyGirl.sceneMgr.yj.ui.stroy.StartStroy(_buff.schemeid, _buff.storyid);
                    }
                    else if (_buff.scenetype == 3)//继续故事
                    {

                    }
                    else if (_buff.scenetype == 2)//跳过
                    {
                        MyGirl.sceneMgr.yj.ui.stroy.StartStroy(_buff.schemeid, _buff.storyid);
                    }
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.stroy.StartStroyFail(_buff.result);
                }
            }

            Debug.Log("SC_PlayerProcessScheme : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// The guide arguments default to 0, so StroyLineFinish(5, null) sends schemeid 5, guideid 0
    /// and guidestepid 0. selectlist is assigned only from a non-null list, as a copied array;
    /// otherwise the field keeps its default. _guideSkip is the value sent as guidestepid.
    /// </summary>
    public void StroyLineFinish(int _ID, List<int> _dialogueIDList, int _guideID = 0, int _guideSkip = 0)
    {
        RenveVik.CS_PlayerFinishScheme buff = new RenveVik.CS_PlayerFinishScheme();
        buff.schemeid = _ID;
        buff.guideid = _guideID;
        buff.guidestepid = _guideSkip;

        if (_dialogueIDList != null)
        {
            buff.selectlist = _dialogueIDList.ToArray();
        }
        else
        {
            _dialogueIDList = null;
        }
        SendCmd(buff);
    }

    /// <summary>
    /// On success the reward is applied to data.role before the settlement window opens. SetData is
    /// called after Open, and role info refreshes last so it shows the settled values.
    /// </summary>
    public void RtStroyLineFinish(RenveVik.SC_PlayerFinishScheme _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.role.StroySettlement(_buff.reward);
                    MyGirl.sceneMgr.yj.ui.stroySettlement.Open();
                    MyGirl.sceneMgr.yj.ui.stroySettlement.SetData(_buff.reward, _buff.itemList,_buff.storyid,_buff.affairid);
                    MyGirl.sceneMgr.yj.ui.UpdateRoleInfo();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                }
            }
            Debug.Log("SC_PlayerFinishScheme : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_MailList. RtGetMailList stores the mail list and the new mail count.
    /// </summary>
    public void GetMailList()
    {
        RenveVik.CS_MailList buff = new RenveVik.CS_MailList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success SaveMail receives the list together with newMailNum,
    /// and then the mail UI refreshes.
    /// </summary>
    public void RtGetMailList(RenveVik.SC_MailList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.mail.SaveMail(_buff.list, _buff.newMailNum);
                    MyGirl.sceneMgr.yj.ui.mail.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }
            Debug.Log("SC_MailList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// A null or empty list sends nothing, so no request and no reply follow. Otherwise the ids are
    /// copied in order into a new array. For example, the list [7, 9] becomes mailId {7, 9}.
    /// </summary>
    public void DelMail(List<int> _IDList)
    {
        if(_IDList != null && _IDList.Count > 0)
        {
            RenveVik.CS_DeleteMail buff = new RenveVik.CS_DeleteMail();
            buff.mailId = new int[_IDList.Count];
            for (int i = 0; i < _IDList.Count; i++)
            {
                buff.mailId[i] = _IDList[i];
            }
            
            SendCmd(buff);
        }
    }

    /// <summary>
    /// Removes the ids echoed in the reply, not the list given to DelMail. The mail UI and the
    /// bottom menu then refresh.
    /// </summary>
    public void RtDelMail(RenveVik.SC_DeleteMail _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.mail.DelMail(_buff.mailId);
                    MyGirl.sceneMgr.yj.ui.mail.UpdateUi();
                    MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }
            Debug.Log("SC_DeleteMail : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Same guard and copy as DelMail: a null or empty list sends nothing.
    /// </summary>
    public void GetMail(List<int> _IDList)
    {
        if(_IDList != null && _IDList.Count > 0)
        {
            RenveVik.CS_GetMailAttachment buff = new RenveVik.CS_GetMailAttachment();
            buff.mailId = new int[_IDList.Count];
            for (int i = 0; i < _IDList.Count; i++)
            {
                buff.mailId[i] = _IDList[i];
            }
            SendCmd(buff);
        }
    }

    /// <summary>
    /// After the stored mails are updated from the reply's ids, the mail UI refreshes through
    /// UpdateState rather than UpdateUi, followed by the bottom menu.
    /// </summary>
    public void RtGetMail(RenveVik.SC_GetMailAttachment _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.mail.GetMail(_buff.mailId);
                    MyGirl.sceneMgr.yj.ui.mail.UpdateState();
                    MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();

                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {

                }
            }
            Debug.Log("SC_GetMailAttachment : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends one mail id; no list is involved, unlike DelMail and GetMail.
    /// </summary>
    public void ReadMail(int _ID)
    {
        RenveVik.CS_ReadMail buff = new RenveVik.CS_ReadMail();
        buff.mailId = _ID;
        SendCmd(buff);
    }

    /// <summary>
    /// Even on result 0, a null head means nothing is shown. When head exists, its mailId and the
    /// reply's content go to readPage, and the bottom menu refreshes.
    /// </summary>
    public void RtReadMail(RenveVik.SC_ReadMail _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    if(_buff.head != null)
                    {
                        MyGirl.sceneMgr.yj.ui.mail.readPage.ReadMailComplete(_buff.head.mailId, _buff.content);
                        MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
                    }
                    
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {

                }
            }
            Debug.Log("SC_ReadMail : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Reads no result field and checks neither IsYJ() nor sceneMgr.yj. The pushed mail head is
    /// added directly, and the mail UI and bottom menu refresh.
    /// </summary>
    public void RtNewMail(RenveVik.SC_NewMailNotify _buff)
    {
        MyGirl.sceneMgr.yj.data.mail.AddMail(_buff.mailHead);
        MyGirl.sceneMgr.yj.ui.mail.UpdateUi();
        MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
    }

    #endregion


    #region ///////////////////////////////////////////////

    /// <summary>
    /// _count goes into count as given.
    /// </summary>
    public void LuckdrawGirl(int _count)
    {
        RenveVik.CS_RollLotteryCharacter buff = new RenveVik.CS_RollLotteryCharacter();
        buff.count = _count;
        SendCmd(buff);
    }

    /// <summary>
    /// On success the reply's count and itemList go to LuckdrawGirlComplete. Failure uses
    /// LuckdrawFail, the same call RtLuckdrawEquip makes.
    /// </summary>
    public void RtLuckdrawGirl(RenveVik.SC_RollLotteryCharacter _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.luckDraw.LuckdrawGirlComplete(_buff.count, _buff.itemList);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.luckDraw.LuckdrawFail(_buff.result);
                }
            }

            Debug.Log("SC_RollLotteryCharacter : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Same as LuckdrawGirl with CS_RollLotteryEquip.
    /// </summary>
    public void LuckdrawEquip(int _count)
    {
        RenveVik.CS_RollLotteryEquip buff = new RenveVik.CS_RollLotteryEquip();
        buff.count = _count;
        SendCmd(buff);
    }

    /// <summary>
    /// Differs from RtLuckdrawGirl only in calling LuckdrawEquipComplete on success.
    /// </summary>
    public void RtLuckdrawEquip(RenveVik.SC_RollLotteryEquip _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.luckDraw.LuckdrawEquipComplete(_buff.count, _buff.itemList);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.luckDraw.LuckdrawFail(_buff.result);
                }
            }

            Debug.Log("SC_RollLotteryEquip : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    //获取衣橱列表
    public void GetWardrobeList()
    {
        // Sends an empty CS_PlayerClothesList. RtGetWardrobeList stores the clothes list.
        RenveVik.CS_PlayerClothesList buff = new RenveVik.CS_PlayerClothesList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success the list is stored with no UI refresh here;
    /// RtGetMyInfo is where the wardrobe UI gets refreshed.
    /// </summary>
    public void RtGetWardrobeList(RenveVik.SC_PlayerClothesList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.wardrobe.SaveWardrobeList(_buff.clothesList);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }

            Debug.Log("SC_PlayerClothesList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    //解锁衣物
    public void UnlockWardrobe(int _ID)
    {
        // The clothing id goes into clothid.
        RenveVik.CS_UnlockClothes buff = new RenveVik.CS_UnlockClothes();
        buff.clothid = _ID;
        SendCmd(buff);
    }

    /// <summary>
    /// On failure the result code reaches the wardrobe UI through WardrobeBuyFail before logging.
    /// </summary>
    public void RtUnlockWardrobe(RenveVik.SC_UnlockClothes _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.company.wardrobe.WardrobeBuyFail(_buff.result);
                }
            }

            Debug.Log("SC_UnlockClothes : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    //推送衣物
    public void RtAddWardrobe(RenveVik.SC_AddClothes _buff)
    {
        // On success the pushed clothes are added to the stored list before the wardrobe UI
        // refreshes.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.wardrobe.AddWardrobeList(_buff.clothesList);
                    MyGirl.sceneMgr.yj.ui.company.wardrobe.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }

            Debug.Log("SC_AddClothes : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerCharacterList. RtGetCharacterList stores the characters.
    /// </summary>
    public void GetCharacterList()
    {
        RenveVik.CS_PlayerCharacterList buff = new RenveVik.CS_PlayerCharacterList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success SaveCharacter stores characterInfolist, and the
    /// company character UI then refreshes.
    /// </summary>
    public void RtGetCharacterList(RenveVik.SC_PlayerCharacterList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.character.SaveCharacter(_buff.characterInfolist);
                    MyGirl.sceneMgr.yj.ui.company.character.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }

            Debug.Log("SC_PlayerCharacterList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Reads no result field and checks neither IsYJ() nor sceneMgr.yj. The characters are added,
    /// then company.index, character and characterInfo refresh in that order.
    /// </summary>
    public void RtAddCharacter(RenveVik.SC_PlayerCharacterAdd _buff)
    {
        MyGirl.sceneMgr.yj.data.character.AddCharacter(_buff.characterInfolist);
        MyGirl.sceneMgr.yj.ui.company.index.UpdateUi();
        MyGirl.sceneMgr.yj.ui.company.character.UpdateUi();
        MyGirl.sceneMgr.yj.ui.company.characterInfo.UpdateUi();
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// The character id goes into a field spelled persionid, as in the other character messages.
    /// </summary>
    public void characterLevelUp(int _ID)
    {
        RenveVik.CS_PlayerCharacterLevelUp buff = new RenveVik.CS_PlayerCharacterLevelUp();
        buff.persionid = _ID;
        SendCmd(buff);
    }

    /// <summary>
    /// On success the new exp and level from the reply are stored first. Then three company views
    /// refresh; character.UpdateUi takes the leveled id. A level-up sound for that id plays last.
    /// On failure the result code goes to errorTip.
    /// </summary>
    public void RtcharacterLevelUp(RenveVik.SC_PlayerCharacterLevelUp _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.character.LevelUpCharacter(_buff.persionid, _buff.exp, _buff.level);
                    MyGirl.sceneMgr.yj.ui.company.index.UpdateUi();
                    MyGirl.sceneMgr.yj.ui.company.character.UpdateUi(_buff.persionid);
                    MyGirl.sceneMgr.yj.ui.company.characterInfo.UpdateUi();
                    MyGirl.sceneMgr.yj.sound.PlayCharacterLevelUpSound(_buff.persionid);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.errorTip.CharacterLevelUpFail(_buff.result);

                }
            }

            Debug.Log("SC_PlayerCharacterLevelUp : " + _buff.result);
        }
    }


    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends the character id, the item id and the item count.
    /// </summary>
    public void CharacterUseExpEquip(int _ID,int _equipID,int _count)
    {
        RenveVik.CS_PlayerUseExpItem buff = new RenveVik.CS_PlayerUseExpItem();
        buff.persionid = _ID;
        buff.itemid = _equipID;
        buff.itemcount = _count;
        SendCmd(buff);
    }

    public void RtCharacterUseExpEquip(RenveVik.SC_PlayerUseExpItem _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                   
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }
            Debug.Log("SC_PlayerUseExpItem : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sets only skin. ChangeCharacterVideoSkin below sends the same message type with only idle
    /// set, so one request changes one of the two fields.
    /// </summary>
    public void ChangeCharacterSkin(int _ID, string _skin)
    {
        RenveVik.CS_PlayerChangeSkin buff = new RenveVik.CS_PlayerChangeSkin();
        buff.persionid = _ID;
        buff.skin = _skin;
        SendCmd(buff);
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Uses the same CS_PlayerChangeSkin as ChangeCharacterSkin but fills idle instead of skin.
    /// Both replies come back to RtChangeCharacterSkin.
    /// </summary>
    public void ChangeCharacterVideoSkin(int _ID, string _skin)
    {
        RenveVik.CS_PlayerChangeSkin buff = new RenveVik.CS_PlayerChangeSkin();
        buff.persionid = _ID;
        buff.idle = _skin;
        SendCmd(buff);
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Passes both skin and idle from the reply to ChangeSkin, so one handler serves both request
    /// methods. Three company views then refresh.
    /// </summary>
    public void RtChangeCharacterSkin(RenveVik.SC_PlayerChangeSkin _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.character.ChangeSkin(_buff.persionid, _buff.skin, _buff.idle);
                    MyGirl.sceneMgr.yj.ui.company.character.UpdateUi();
                    MyGirl.sceneMgr.yj.ui.company.characterInfo.UpdateUi();
                    MyGirl.sceneMgr.yj.ui.company.characterWardrobe.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    
                }
            }
            Debug.Log("SC_PlayerChangeSkin : " + _buff.result);
        }
    }


    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// The compose id goes into itemId.
    /// </summary>
    public void Compose(int _composeID)
    {
        RenveVik.CS_SynthesisItem buff = new RenveVik.CS_SynthesisItem();
        buff.itemId = _composeID;
        SendCmd(buff);
    }

    /// <summary>
    /// On success only the company character UI refreshes; no data store is written here. On
    /// failure a fixed tip text opens through Open1 with both flags true.
    /// </summary>
    public void RtCompose(RenveVik.SC_SynthesisItem _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.company.character.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.tip.Open1("合成失败",true,true);
                }
            }

            Debug.Log("SC_SynthesisItem : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// The chosen background video id goes into sceneid.
    /// </summary>
    public void ChangeIndexBg(int _bgVideoID)
    {
        RenveVik.CS_PlayerChangeSceneId buff = new RenveVik.CS_PlayerChangeSceneId();
        buff.sceneid = _bgVideoID;
        SendCmd(buff);
    }

    /// <summary>
    /// The background changes to the sceneid echoed in the reply, and then a fixed confirmation tip
    /// opens.
    /// </summary>
    public void RtChangeIndexBg(RenveVik.SC_PlayerChangeSceneId _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.index.ChangeBgVideo(_buff.sceneid);
                    MyGirl.sceneMgr.yj.ui.tip.Open1("主界面女主形象已更換，快去看看吧！", true, true);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                }
            }

            Debug.Log("SC_PlayerChangeSceneId : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerInstanceList. RtGetChapterList stores the list.
    /// </summary>
    public void GetChapterList()
    {
        RenveVik.CS_PlayerInstanceList buff = new RenveVik.CS_PlayerInstanceList();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success SaveChapterList stores instancelist, and the chapter
    /// UI then refreshes.
    /// </summary>
    public void RtGetChapterList(RenveVik.SC_PlayerInstanceList _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.chapter.SaveChapterList(_buff.instancelist);
                    MyGirl.sceneMgr.yj.ui.chapter.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {

                }
            }

            Debug.Log("SC_PlayerInstanceList : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// _characterIDList is copied into an array, so later changes to the list do not affect the
    /// request.
    /// </summary>
    public void ChapterFinish(int _nodeID, List<int> _characterIDList)
    {
        RenveVik.CS_PlayerFinishInstance buff = new RenveVik.CS_PlayerFinishInstance();
        buff.instanceid = _nodeID;
        buff.characterids = _characterIDList.ToArray();
        SendCmd(buff);
    }

    /// <summary>
    /// On success the result is stored and the chapter UI refreshes. Then the select page is hidden
    /// and the animation runs in a fixed order: Open, SetData with the result and reward list, then
    /// StartAni. On failure the code goes to selectPage.ChapterFinishFail.
    /// </summary>
    public void RtChapterFinish(RenveVik.SC_PlayerFinishInstance _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.chapter.FinishChapter(_buff.playerInstanceResult);
                    MyGirl.sceneMgr.yj.ui.chapter.UpdateUi();

                    MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.SetActive(false);
                    MyGirl.sceneMgr.yj.ui.chapter.animation.Open();
                    MyGirl.sceneMgr.yj.ui.chapter.animation.SetData(_buff.playerInstanceResult, _buff.rewardlist);
                    MyGirl.sceneMgr.yj.ui.chapter.animation.StartAni();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.chapter.selectPage.ChapterFinishFail(_buff.result);
                }
            }

            Debug.Log("SC_PlayerFinishInstance : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Adds the pushed instancelist to the stored chapters and refreshes the chapter UI.
    /// </summary>
    public void RtChapterAdd(RenveVik.SC_PlayerInstanceAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.chapter.AddChapter(_buff.instancelist);
                    MyGirl.sceneMgr.yj.ui.chapter.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {

                }
            }

            Debug.Log("SC_PlayerInstanceAdd : " + _buff.result);
        }
    }

    #endregion


    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerMemory. RtGetGalleryList stores the memory list.
    /// </summary>
    public void GetGalleryList()
    {
        RenveVik.CS_PlayerMemory buff = new RenveVik.CS_PlayerMemory();
        SendCmd(buff);
    }

    /// <summary>
    /// InitDataFinish runs first. On success the list is only stored in data.video, with no gallery
    /// refresh here.
    /// </summary>
    public void RtGetGalleryList(RenveVik.SC_PlayerMemory _buff)
    {
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.video.SaveVideoList(_buff.memorylist);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerMemory : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Unlike RtGetGalleryList, it refreshes the gallery UI after adding the pushed memories.
    /// </summary>
    public void RtAddGallery(RenveVik.SC_AddMemory _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.data.video.AddVideo(_buff.memorylist);
                    MyGirl.sceneMgr.yj.ui.gallery.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_AddMemory : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Sends an empty CS_PlayerMainVideoUnlocked.
    /// </summary>
    public void GalleryUnLockHy()
    {
        RenveVik.CS_PlayerMainVideoUnlocked buff = new RenveVik.CS_PlayerMainVideoUnlocked();
        SendCmd(buff);
    }

    /// <summary>
    /// Success calls UnlockHYComplete and failure calls UnlockHYFail with the result code, both on
    /// the gallery UI.
    /// </summary>
    public void RtGalleryUnLockHy(RenveVik.SC_PlayerMainVideoUnlocked _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.gallery.UnlockHYComplete();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.gallery.UnlockHYFail(_buff.result);
                }
            }

            Debug.Log("SC_PlayerMainVideoUnlocked : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// The chosen id goes into momoryid.
    /// </summary>
    public void GalleryBuyMomeryVideo(int _ID)
    {
        RenveVik.CS_MomoryUnLocked buff = new RenveVik.CS_MomoryUnLocked();
        buff.momoryid = _ID;
        SendCmd(buff);
    }

    /// <summary>
    /// On success only the gallery UI refreshes; no data store is written here. On failure the
    /// result code goes to BuyMomeryFail.
    /// </summary>
    public void RtGalleryBuyMomery(RenveVik.SC_MomoryUnLocked _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.gallery.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                    MyGirl.sceneMgr.yj.ui.gallery.BuyMomeryFail(_buff.result);
                }
            }

            Debug.Log("SC_MomoryUnLocked : " + _buff.result);
        }
    }


    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// The guide id is sent as step.
    /// </summary>
    public void SaveGuide(int _guideID)
    {
        RenveVik.CS_PlayerGuideStep buff = new RenveVik.CS_PlayerGuideStep();
        buff.step = _guideID;
        SendCmd(buff);
    }

    public void RtSaveGuide(RenveVik.SC_PlayerGuideStep _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                if (MyGirl.sceneMgr.yj != null)
                {
                   
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerGuideStep : " + _buff.result);
        }
    }

    #endregion

    #region ///////////////////////////////////////////////

    /// <summary>
    /// Looks up the bought entry by buyId through MyGirl.configMgr.yj.GetShopItem. An unknown id
    /// yields null, and then nothing happens. Only entries whose type is 4 are passed on, with
    /// their id and title, to the gift bag's BuyGiftBagComplete. Every other type is ignored here.
    /// </summary>
    public void RtPaymentDone(RenveVik.SC_NotifyPaymentDone _buff)
    {
        YJShop shopInfo = MyGirl.configMgr.yj.GetShopItem(_buff.buyId);
        if(shopInfo!=null)
        {
            if(shopInfo.type == 4)
            {
                if (MyGirl.dataMgr.stroy.IsYJ())
                {
                    if (MyGirl.sceneMgr.yj != null)
                    {
                        MyGirl.sceneMgr.yj.ui.index.topMenu.giftBag.BuyGiftBagComplete(shopInfo.id, shopInfo.title);
                    }
                }
            }
        }
    }

    #endregion
}

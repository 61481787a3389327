/*
 * Turns login protocol replies into queued commands: each handled message is stored with a command
 * number and a sub-command name, and CheckParamQueue later hands every queued entry to
 * CommandMgr.Analytical. The queue separates the point where replies arrive from the point where
 * their commands run. Replies whose handlers are empty are dropped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoginProtocolClient;

/// <summary>
/// 游戏协议与AI通讯层
/// 通过该层 与AI层通讯
/// </summary>
public class NetCallbackLogin : MessageHandler
{
    /// <summary>
    /// Each entry is an ArrayList of the command int, then the sub-command string, then the payload
    /// objects; the Synchronized wrapper locks each single call.
    /// </summary>
    public Queue _paramQueue;
    public void Init()
    {
        _paramQueue = Queue.Synchronized(new Queue());
    }

    public void Clear()
    {
        _paramQueue.Clear();
    }

    public void CheckParamQueue()
    {
        lock (_paramQueue)
        {
            if (_paramQueue.Count > 0)
            {
                // Works on a snapshot and dequeues once per snapshot entry, so entries added
                // during the loop stay queued for the next call.
                object[] lists = _paramQueue.ToArray();
                foreach (ArrayList objList in lists)
                {
                    // Copies the entry so removing the two header items does not change the queued
                    // list.
                    ArrayList list = new ArrayList(objList);

                    try
                    {
                    if (list[0] != null)
                    {
                        int cmd = (int)list[0]; 
                        list.RemoveAt(0);

                        string subCmd = (string)list[0];
                        list.RemoveAt(0);

                        // An entry with only the two header items yields null rather than an empty
                        // array; for example, [LOGIN, "RtLogin", msg] gives cmd LOGIN, subCmd
                        // "RtLogin" and param {msg}.
                        object[] param = (list.Count > 0) ? (list.ToArray()) : null;

                        if (MyGirl.commandMgr != null)
                        {
                            MyGirl.commandMgr.Analytical(cmd, subCmd, param);
                        }
                    }
                    }
                    finally
                    {
                        // The entry is dequeued even when its command throws; the exception then
                        // leaves the loop and later entries stay queued. Entries whose first item
                        // is null are dropped without running a command.
                        _paramQueue.Dequeue();
                    }
                }
            }
        }
    }

    void MethodViewResponse(int _cmd, string _subCmd, ArrayList list)
    {
        // Puts the header in front of the payload to match the layout that CheckParamQueue
        // unpacks.
        list.Insert(0, _cmd);
        list.Insert(1, _subCmd);
        _paramQueue.Enqueue(list);
    }

    public override void onSC_SESSION_OPEN(object session, SC_SESSION_OPEN message)
    {
        int cmd = CommandDef.LOGIN;
        string subCmd = "RtSessionOpen";
        ArrayList list = new ArrayList();
        list.Add(message);
        MethodViewResponse(cmd, subCmd, list);
    }
    public override void onSC_Login(object session, SC_Login message)
    {
        int cmd = CommandDef.LOGIN;
        string subCmd = "RtLogin";
        ArrayList list = new ArrayList();
        list.Add(message);
        MethodViewResponse(cmd, subCmd, list);
    }
    public override void onSC_QuickLogin(object session, SC_QuickLogin message)
    {
        int cmd = CommandDef.LOGIN;
        string subCmd = "RtQuickLogin";
        ArrayList list = new ArrayList();
        list.Add(message);
        MethodViewResponse(cmd, subCmd, list);
    }
    public override void onSC_SDKLogin(object session, SC_SDKLogin message)
    {
        int cmd = CommandDef.LOGIN;
        string subCmd = "RtSDKLogin";
        ArrayList list = new ArrayList();
        list.Add(message);
        MethodViewResponse(cmd, subCmd, list);
    }

    public override void onSC_MobilePhoneLogin(object session, SC_MobilePhoneLogin message)
    {
        int cmd = CommandDef.LOGIN;
        string subCmd = "RtPhoneLogin";
        ArrayList list = new ArrayList();
        list.Add(message);
        MethodViewResponse(cmd, subCmd, list);
    }
    public override void onSC_SelectGame(object session, SC_SelectGame message)
    {
        int cmd = CommandDef.LOGIN;
        string subCmd = "RtSelectStroy";
        ArrayList list = new ArrayList();
        list.Add(message);
        MethodViewResponse(cmd, subCmd, list);
    }
    public override void onSC_BillBoard(object session, SC_BillBoard message)
    {

    }
    public override void onSC_CheckProtocol(object session, SC_CheckProtocol message)
    {
       
    }
    public override void onSC_NOTIFY(object session, SC_NOTIFY message)
    {
        
    }
    public override void onSC_Register(object session, SC_Register message)
    {

    }
    public override void onSC_SESSION_CLOSE(object session, SC_SESSION_CLOSE message)
    {

    }
    public override void onSessionHB(object session, SESSION_HB message)
    {

    }
}

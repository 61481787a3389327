/*
 * Routes each incoming message and each queue drain to one of three handlers: the login handler
 * while the network phase is LOGIN, and in the GAME phase the YKQ or YJ handler chosen by the
 * current story. In any other phase, or in a game story that is neither, the message is not
 * handled and no queue is drained. Init must run before Clear, ParseMessage or CheckParamQueue,
 * since the handlers are created there.
 */
using UnityEngine;
using SteamDWDLL;


/// <summary>
/// 游戏协议与AI通讯层
/// 通过该层 与AI层通讯
/// </summary>
public class NetCallBack
{
    //Login
    private NetCallbackLogin login = null;

    //elfland
    private NetCallbackYKQ ykq = null;

    //safarigame
    private NetCallbackYJ yj = null;
    
    public void Init()
    {
        login = new NetCallbackLogin();
        login.Init();
        
        ykq = new NetCallbackYKQ();
        ykq.Init();

        yj = new NetCallbackYJ();
        yj.Init();
    }

    public void Clear()
    {
        login.Clear();
        ykq.Clear();
        yj.Clear();
    }

    public void ParseMessage(object _session, OutStream _stream)
    {
        if (MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.LOGIN)
        {
            login.parseMessage(_session, _stream);
        }
        else if (MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.GAME)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                ykq.parseMessage(_session, _stream);
            }
            else if (MyGirl.dataMgr.stroy.IsYJ())
            {
                yj.parseMessage(_session, _stream);
            }
        }
    }
    
    public void CheckParamQueue()
    {
        if (MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.LOGIN)
        {
            login.CheckParamQueue();
        }
        else if (MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.GAME)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                ykq.CheckParamQueue();
            }
            else if (MyGirl.dataMgr.stroy.IsYJ())
            {
                yj.CheckParamQueue();
            }
        }   
    }
}

using UnityEngine;

/// <summary>
/// Holds one command object per protocol group and passes each server reply to the matching group.
/// </summary>
public class CommandMgr : MonoBehaviour
{
    //登陆协议
    public CommandLogin login;

    //充值
    public CommandRecharge recharge;

    //优可乖协议
    public CommandYKQ ykq;

    //一见协议
    public CommandYJ yj;

    public CommandMgr()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //登陆模块
        login = new CommandLogin();
        // Each constructor already calls Init through CommandBase, so Init runs twice on every
        // module and must be safe to repeat.
        login.Init();

        //充值模块
        recharge = new CommandRecharge();
        recharge.Init();

        //优可乖
        ykq = new CommandYKQ();
        ykq.Init();

        //一见
        yj = new CommandYJ();
        yj.Init();
    }

    /// <summary>
    /// 循环
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {
    }

    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="_cmd">命令</param>
    /// <param name="_subCmd">子命名</param>
    /// <param name="_obj">参数</param>
	public void Analytical( int _cmd , string _subCmd , object[] _obj )
	{
        // Command IDs come from CommandDef; an ID matching no group is dropped without a log
        // entry.
        if (_cmd == CommandDef.LOGIN) login.Analytical(_subCmd, _obj);
        else if (_cmd == CommandDef.RECHARGE) recharge.Analytical(_subCmd, _obj);
        else if (_cmd == CommandDef.YKQ) ykq.Analytical(_subCmd, _obj);
        else if (_cmd == CommandDef.YJ) yj.Analytical(_subCmd, _obj);
	}
}

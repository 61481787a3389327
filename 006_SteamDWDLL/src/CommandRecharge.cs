using UnityEngine;

/// <summary>
/// Recharge has a group ID in CommandDef, but none of these handlers takes any arguments or does
/// any work.
/// </summary>
public class CommandRecharge : CommandBase
{
    public CommandRecharge()
    {

    }

    //初始化数据
    public override void Init()
    {
    }

    /// <summary>
    /// 充值
    /// </summary>
    public void Recharge()
    {
    }

    /// <summary>
    /// 充值
    /// </summary>
    public void RtRecharge()
    {
    }

    /// <summary>
    /// 支付完成
    /// </summary>
    public void RtRechargeFinish()
    {
    }

}

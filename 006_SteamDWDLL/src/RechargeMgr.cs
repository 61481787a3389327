/// <summary>
/// 充值管理：YKQ 只创建并初始化它；支付走 SDKMgr 和 CommandRecharge，这里不发放任何购买。
/// </summary>
public class RechargeMgr
{
    public void Init()
    {

    }
}

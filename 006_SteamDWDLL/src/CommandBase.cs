/*
 * Dispatches server replies to the public method named by the sub-command, via reflection, and
 * sends requests by wrapping them in a Message whose bytes go to the current login service.
 */
using System.Reflection;
using SteamDWDLL;
using Message = RenveVik.Message;
using static NetService;

public class CommandBase
{
    public CommandBase()
    {
        Init();
    }

    //初始化
    public virtual void Init()
    {
    }

    //销毁数据
    public virtual void Destroy()
    {
    }

    //解析服务器返回命名
    public void Analytical(string _subCmd, object[] _obj)
    {
        // An unknown sub-command name yields null and is ignored.
        MethodInfo method = this.GetType().GetMethod(_subCmd);

        if(method != null)
        {
            method.Invoke(this, _obj);
        }
    }

    //客户端发送信息
    protected void SendCmd(IWriteMessage _buff)
    {
        Message message = new Message(_buff);
        byte[] buff = message.ToBytes();

        //发送
        LoginService.CurrentService().SendCmd(buff);
    }
}

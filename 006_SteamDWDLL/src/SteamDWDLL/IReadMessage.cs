namespace SteamDWDLL
{
    //服务器返回的消息: 在构造函数里从OutStream读出自己
    public interface IReadMessage
    {
    }
}

/*
 * Declares two callback contracts: one receives raw byte arrays sent by a network server, the
 * other receives an error message for each kind of socket failure.
 */
using UnityEngine;
namespace SteamDWDLL
{
    //我要接收处理网络服务器传输过来的字节数组byte[]
    public interface IAnalysisData
    {
        void AnalySisData( byte[] data );
    }
    //网络发送或接收数据异常
    public interface INetWorkSocketException
    {
        //网络发生未知异常
        void OnNetWorkUnknowException( string errorMsg );
        //连接服务器异常
        void OnConnectServiceException( string errorMsg );
        //发送数据异常
        void OnSendDataException( string errorMsg );
        //接收数据异常
        void OnReceviedDataException( string errorMsg );
        void OnIPParseException( string errorMsg );
    }
}

/*
 * Outgoing message: write puts its body into an InStream, and getProtocol gives its protocol
 * number.
 */
namespace SteamDWDLL
{
    //发送给服务器的消息: 把自己写入InStream
    public interface IWriteMessage
    {
        void write(InStream buffer);
        short getProtocol();
    }
}

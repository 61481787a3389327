/*
 * Checks the wire format of the login, YKQ game and RenveVik protocol classes: the request bytes
 * from Message.ToBytes, and parseMessage reading a framed reply and calling the matching handler.
 * Frame builds the replies. The Moq handlers with CallBase keep the real parsing and capture the
 * message that is dispatched.
 */
using System;
using Moq;
using SteamDWDLL;
using Xunit;
using Message = RenveVik.Message;

// Each protocol part's request bytes and reply dispatch.
public class ProtocolTests
{
    /// <summary>
    /// Writes a zero length placeholder and the protocol id, then the body, then overwrites offset
    /// 0 with the total size, so the length counts the header; an empty body gives length 4.
    /// </summary>
    static byte[] Frame(short protocol, Action<InStream> body)
    {
        InStream s = new InStream();
        s.WriteShort((short)0);
        s.WriteShort(protocol);
        body(s);
        s.WriteShort(0, (short)s.GetSize());
        return s.GetByteStream();
    }

    [Fact]
    public void LoginRequestIsFramedBigEndianWithItsLength()
    {
        byte[] bytes = new Message(new LoginProtocolClient.CS_Login
        {
            username = "ab", password = "", version = 1, packagename = "p", useInfoId = null
        }).ToBytes();
        Assert.Equal(new byte[] {
            0, 23, 0x0C, 0x03,          // length 23, protocol 3075
            0, 2, (byte)'a', (byte)'b', // username
            0, 0,                       // empty password
            0, 0, 0, 0, 0, 0, 0, 1,     // version
            0, 1, (byte)'p',            // packagename
            0, 0 }, bytes);             // null useInfoId
    }

    [Fact]
    public void LoginReplyReachesOnSC_LoginWithItsGameList()
    {
        // Body: result 0, a list count of 1, then one game record of id 7, an int 2 and the
        // content string.
        byte[] data = Frame(3076, s => { s.WriteInt(0); s.WriteShort((short)1); s.WriteInt(7); s.WriteInt(2); s.WriteString("故事"); });
        var handler = new Mock<LoginProtocolClient.MessageHandler> { CallBase = true };
        LoginProtocolClient.SC_Login got = null;
        handler.Setup(h => h.onSC_Login(null, It.IsAny<LoginProtocolClient.SC_Login>()))
            .Callback<object, LoginProtocolClient.SC_Login>((_, m) => got = m);
        OutStream os = new OutStream(data);
        handler.Object.parseMessage(null, os);
        Assert.Equal(0, got.result);
        Assert.Equal(7, got.gamelist[0].gameid);
        Assert.Equal("故事", got.gamelist[0].content);
        // A getRemain of 0 shows that parsing consumed the whole frame.
        Assert.Equal(0, os.getRemain());
    }

    [Fact]
    public void YKQHeartbeatRequestAndResourceReply()
    {
        byte[] request = new Message(new GameProtocolClient.CS_SESSION_HB { time = 5 }).ToBytes();
        // Length 12 is the four header bytes plus the time 5 as an eight-byte value, sent under
        // protocol 230.
        Assert.Equal(new byte[] { 0, 12, 0, 230, 0, 0, 0, 0, 0, 0, 0, 5 }, request);

        // Reply 262 has a one-record resource list whose name is config and whose last int, 9, is
        // read as ver.
        byte[] data = Frame(262, s => { s.WriteInt(1); s.WriteBool(true); s.WriteShort((short)1); s.WriteInt(3); s.WriteString("config"); s.WriteInt(1); s.WriteInt(9); });
        var handler = new Mock<GameProtocolClient.MessageHandler> { CallBase = true };
        GameProtocolClient.SC_GameResource got = null;
        handler.Setup(h => h.onSC_GameResource(null, It.IsAny<GameProtocolClient.SC_GameResource>()))
            .Callback<object, GameProtocolClient.SC_GameResource>((_, m) => got = m);
        handler.Object.parseMessage(null, new OutStream(data));
        Assert.True(got.end);
        Assert.Equal("config", got.resourcelist[0].name);
        Assert.Equal(9, got.resourcelist[0].ver);
    }

    [Fact]
    public void YJLoginRequestAndReply()
    {
        byte[] request = new Message(new RenveVik.CS_Login { sign = "s", accountid = "1", useInfoId = "u" }).ToBytes();
        Assert.Equal(new byte[] { 0, 13, 0x0C, 0x03, 0, 1, (byte)'s', 0, 1, (byte)'1', 0, 1, (byte)'u' }, request);

        var handler = new Mock<RenveVik.MessageHandler> { CallBase = true };
        // The login reply body is a single signed byte, here -2, read as result.
        handler.Object.parseMessage(null, new OutStream(Frame(3076, s => s.WriteSByte(-2))));
        handler.Verify(h => h.onSC_Login(null, It.Is<RenveVik.SC_Login>(m => m.result == -2)));
    }

    [Fact]
    public void ZeroCountListIsEmptyAndOptionalRecordNeedsFlagOne()
    {
        var handler = new Mock<LoginProtocolClient.MessageHandler> { CallBase = true };
        LoginProtocolClient.SC_Register got = null;
        handler.Setup(h => h.onSC_Register(null, It.IsAny<LoginProtocolClient.SC_Register>()))
            .Callback<object, LoginProtocolClient.SC_Register>((_, m) => got = m);

        // Result 0, an empty gameid list, then an optional flag of 2, which leaves info null.
        handler.Object.parseMessage(null, new OutStream(Frame(3080, s => { s.WriteSByte(0); s.WriteShort((short)0); s.WriteSByte(2); })));
        Assert.Empty(got.gameid);
        Assert.Null(got.info);

        // Only a flag of 1 is followed by the record, whose last string is read as sign.
        handler.Object.parseMessage(null, new OutStream(Frame(3080, s => {
            s.WriteSByte(0); s.WriteShort((short)0); s.WriteSByte(1);
            s.WriteInt(5); s.WriteInt(6); s.WriteString("acc"); s.WriteString(""); s.WriteSByte(0); s.WriteString("sig");
        })));
        Assert.Equal("sig", got.info.sign);
    }

    [Fact]
    public void UnknownProtocolRunsNoHandlerAndLeavesItsBody()
    {
        // With a strict mock any handler call would throw, so passing shows protocol 9999
        // dispatches nothing, and its four body bytes stay unread.
        var handler = new Mock<RenveVik.MessageHandler>(MockBehavior.Strict) { CallBase = true };
        OutStream os = new OutStream(Frame(9999, s => s.WriteInt(1)));
        handler.Object.parseMessage(null, os);
        Assert.Equal(4, os.getRemain());
    }

    [Fact]
    public void ReadingPastTheEndThrows()
    {
        // The string's length says 5 bytes, but only 1 follows.
        OutStream os = new OutStream(new byte[] { 0, 5, (byte)'a' });
        Assert.ThrowsAny<Exception>(() => os.ReadString());
    }
}

// Stand-in for the game's login server: answers the login protocol (004, LoginProtocolClient) with replies computed from each request.
using System;
using SteamDWDLL;
using Ids = LoginDWDLL.Protocol;

namespace GameServer
{
    /// <summary>
    /// Requests are read in the order of the CS_ classes' write methods, and replies are written in
    /// the order the SC_ constructors read them. Success is 0 in every login reply, because that is
    /// what CommandLogin's Rt methods take as success; failures use the codes of the SC_ field
    /// comments (1 wrong account or password, 3 empty account, 4 version mismatch, 7 unknown phone,
    /// 8 wrong password), and -1 where the comment has none (SC_Register, phone already registered).
    /// </summary>
    class LoginServer : FrameServer
    {
        /// <summary>The build number DataLogin.GetVersion sends as "version" in every login.</summary>
        const long ClientAppVersion = 100;

        readonly StandInServers servers;

        public LoginServer(StandInServers _servers, int port) : base("login", port)
        {
            servers = _servers;
        }

        static bool VersionOk(long version)
        {
            return version == Ids.VERSION || version == ClientAppVersion;
        }

        protected override bool Handle(Conn c, short protocol, OutStream r)
        {
            switch (protocol)
            {
                case Ids.CS_CHECKPROTOCOL:
                {
                    long version = r.ReadLong();
                    Write(c, "check protocol " + version);
                    c.Send(Ids.SC_CHECKPROTOCOL, w => { w.WriteBool(version == Ids.VERSION); w.WriteLong(Ids.VERSION); });
                    break;
                }
                case Ids.CS_LOGIN:
                {
                    string username = r.ReadString();
                    string password = r.ReadString();
                    long version = r.ReadLong();
                    r.ReadString();     // packagename
                    r.ReadString();     // useInfoId
                    // An account registered with a phone number logs in with that number as its name.
                    Account a = servers.FindOrAdd("user:" + username, null, false) ?? servers.FindOrAdd("phone:" + username, null, false);
                    int result = username.Length == 0 ? 3 : !VersionOk(version) ? 4 : a == null || a.Password != password ? 1 : 0;
                    LoggedIn(c, result == 0 ? a : null, "login " + username, result);
                    SendGameList(c, Ids.SC_LOGIN, result);
                    break;
                }
                case Ids.CS_QUICKLOGIN:
                {
                    string deviceId = r.ReadString();
                    string useInfoId = r.ReadString();
                    long version = r.ReadLong();
                    r.ReadString();     // packagename
                    r.ReadInt();        // role: the client sends its channel here
                    // The quick account is the one the client made up (DataAccount.GetQuick), else the device.
                    string name = useInfoId.Length > 0 ? useInfoId : deviceId;
                    int result = name.Length == 0 ? 3 : !VersionOk(version) ? 4 : 0;
                    LoggedIn(c, result == 0 ? servers.FindOrAdd("quick:" + name, null, true) : null, "quick login " + name, result);
                    SendGameList(c, Ids.SC_QUICKLOGIN, result);
                    break;
                }
                case Ids.CS_SDKLOGIN:
                {
                    r.ReadString();     // deviceId
                    string useInfoId = r.ReadString();
                    long version = r.ReadLong();
                    r.ReadString();     // packagename
                    r.ReadInt();        // role
                    r.ReadString();     // token: no platform here to check it with
                    int result = useInfoId.Length == 0 ? 3 : !VersionOk(version) ? 4 : 0;
                    LoggedIn(c, result == 0 ? servers.FindOrAdd("sdk:" + useInfoId, null, true) : null, "sdk login " + useInfoId, result);
                    SendGameList(c, Ids.SC_SDKLOGIN, result);
                    break;
                }
                case Ids.CS_MOBILEPHONELOGIN:
                {
                    r.ReadString();     // deviceId
                    string password = r.ReadString();
                    string authcode = r.ReadString();
                    string phone = r.ReadString();      // useInfoId holds the phone number
                    long version = r.ReadLong();
                    r.ReadString();     // packagename
                    r.ReadInt();        // role
                    // With an auth code it is a registration (any code passes: no text messages here).
                    bool register = authcode.Length > 0;
                    Account a = servers.FindOrAdd("phone:" + phone, null, false);
                    int result;
                    if (phone.Length == 0 || password.Length == 0) result = 3;
                    else if (!VersionOk(version)) result = 4;
                    else if (register) result = a != null ? -1 : 0;
                    else result = a == null ? 7 : a.Password != password ? 8 : 0;
                    if (register && result == 0) a = servers.FindOrAdd("phone:" + phone, password, true);
                    LoggedIn(c, result == 0 ? a : null, (register ? "phone register " : "phone login ") + phone, result);
                    SendGameList(c, Ids.SC_MOBILEPHONELOGIN, result);
                    break;
                }
                case Ids.CS_REGISTER:
                {
                    string username = r.ReadString();
                    string password = r.ReadString();
                    r.ReadInt();        // role
                    r.ReadString();     // useInfoId
                    Account a = null;
                    if (username.Length > 0 && password.Length > 0 && servers.FindOrAdd("user:" + username, null, false) == null)
                        a = servers.FindOrAdd("user:" + username, password, true);
                    sbyte result = (sbyte)(a != null ? 0 : -1);
                    LoggedIn(c, a, "register " + username, result);
                    c.Send(Ids.SC_REGISTER, w =>
                    {
                        w.WriteSByte(result);
                        w.WriteShort((short)servers.Games.Length);
                        foreach (int game in servers.Games) w.WriteInt(game);
                        w.WriteSByte((sbyte)(a != null ? 1 : 0));
                        if (a != null)
                        {
                            w.WriteInt(a.Id);           // accountId
                            w.WriteInt(a.Id);           // playerId
                            w.WriteString(username);    // account
                            w.WriteString(string.Empty);// chargeList
                            w.WriteSByte(0);            // firstChangeType
                            w.WriteString(servers.NewSign(0));
                        }
                    });
                    break;
                }
                case Ids.CS_SELECTGAME:
                {
                    int gameId = r.ReadInt();
                    // 0 = chosen, 1 = no such game, 2 = not logged in
                    int result = c.Account == null ? 2 : Array.IndexOf(servers.Games, gameId) < 0 ? 1 : 0;
                    string sign = result == 0 ? servers.NewSign(gameId) : string.Empty;
                    string resources = result == 0 ? servers.ResourceAddress(gameId) : string.Empty;
                    Write(c, "select game " + gameId + " -> " + result);
                    c.Send(Ids.SC_SELECTGAME, w =>
                    {
                        w.WriteInt(result);
                        w.WriteInt(gameId);
                        w.WriteString(result == 0 ? "127.0.0.1" : string.Empty);                             // host
                        w.WriteString(resources);                                                            // resourcepath
                        w.WriteString(result == 0 ? "http://127.0.0.1:" + servers.HttpPort + "/pay" : string.Empty); // paypath
                        w.WriteInt(result == 0 ? servers.StoryPort : 0);                                     // port
                        w.WriteString(resources);                                                            // downloadpath
                        w.WriteString(sign);
                        w.WriteInt(0);                                                                       // loadingclose: show the bar
                    });
                    break;
                }
                case Ids.CS_BILLBOARD:
                {
                    long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                    c.Send(Ids.SC_BILLBOARD, w =>
                    {
                        w.WriteSByte(0);
                        w.WriteShort(1);
                        w.WriteInt(1);                          // billid
                        w.WriteInt(1);                          // type
                        w.WriteString("本地测试服务器");          // content
                        w.WriteLong(now);                       // starttime
                        w.WriteLong(now + 7L * 24 * 3600 * 1000); // endtime
                    });
                    break;
                }
                default:
                    return false;
            }
            return true;
        }

        void LoggedIn(Conn c, Account a, string what, int result)
        {
            c.Account = a;
            Write(c, what + " -> " + result);
        }

        void SendGameList(Conn c, short protocol, int result)
        {
            c.Send(protocol, w =>
            {
                w.WriteInt(result);
                int count = result == 0 ? servers.Games.Length : 0;
                w.WriteShort((short)count);
                for (int i = 0; i < count; i++)
                {
                    int game = servers.Games[i];
                    w.WriteInt(game);                                   // gameid: 1 YKQ, 2 YJ
                    w.WriteInt(game);                                   // type: the same
                    w.WriteString(game == StandInServers.YKQ ? "YKQ" : game == StandInServers.YJ ? "YJ" : "game " + game);
                }
            });
        }
    }
}

/*
 * Defines the login protocol's message ids and payload records, plus the client-side message
 * classes that encode requests and decode replies. Request classes (CS_ prefix) implement
 * IWriteMessage: a caller fills the public fields, write puts them into an InStream in a fixed
 * order, and getProtocol returns the matching id from Protocol. Reply classes (SC_ prefix)
 * implement IReadMessage and decode themselves in their constructor from an OutStream, reading
 * fields in the exact order the server wrote them. MessageHandler.parseMessage reads a frame
 * header, builds the matching reply object and passes it to an abstract callback that a subclass
 * implements. Every list on the wire is a short count followed by that many elements.
 */
using LoginProtocolClient;

namespace LoginDWDLL
{
    /// <summary>
    /// One entry of a game list. SC_Login and the quick, SDK and mobile-phone login replies fill it
    /// from the wire in the order gameid, type, content.
    /// </summary>
    public class GameInfo
    {
        public int gameid;
        public int type;
        public string content;
    }

    /// <summary>
    /// Account data that SC_Register fills only when the presence flag it reads is 1. Otherwise
    /// SC_Register.info stays null, so readers must check for null first.
    /// </summary>
    public class LoginInfo
    {
        public int accountId;
        public int playerId;
        public string account;
        public string chargeList;
        public sbyte firstChangeType;
        public string sign;
    }

    /// <summary>
    /// One announcement decoded by SC_BillBoard. starttime and endtime are read as 64-bit values,
    /// after the two ints and the content string.
    /// </summary>
    public class BillBoard
    {
        public int billid;
        public int type;
        public string content;
        public long starttime;
        public long endtime;
    }

    public class PlayerInfo 
    {
		public string name;
		public sbyte ending;
		public int week;
		public int day;
		public int crystal;
		public int money;
		public int heart;
		public int health;
		public int talent;
		public int charm;
		public int theart;
		public int favor;
		public int hot;
		public int power;
		public int powermax;
		public long recover;
    }

    public class ScheduleWeekInfo
    {
        public int indexweek;
        public ScheduleInfo[] ScheduleList;
    }

    public class ScheduleInfo
    {
        public int indexday;
        public int indextime;
        public sbyte state;
        public int id;
        public int type;
        public sbyte continuetime;
        public string reward;
    }

    /// <summary>
    /// 版本协议
    /// 最新版本
    /// </summary>
    public class Protocol
    {
        /// <summary>
        /// A 64-bit constant, the same width as the long version fields written by CS_CheckProtocol
        /// and the login requests. SC_CheckProtocol.match carries the server's answer on whether
        /// the version sent agrees.
        /// </summary>
        public const long VERSION = 2017007181426L;

        /// <summary>
        /// Message ids. The CS_ ids are returned by each request's getProtocol, and the SC_ ids
        /// choose the decoder in MessageHandler.parseMessage. Each request's reply uses the request
        /// id plus one, for example CS_LOGIN 3075 and SC_LOGIN 3076. SC_NOTIFY (256) has no request
        /// partner, and SESSION_HB is used in both directions. All ids must stay distinct, because
        /// parseMessage switches on them and duplicate case labels would not compile.
        /// </summary>
        public const short SESSION_HB = 235;
        public const short CS_SESSION_OPEN = 225;
        public const short SC_SESSION_OPEN = 226;
        public const short SC_NOTIFY = 256;
        public const short CS_SESSION_CLOSE = 228;
        public const short SC_SESSION_CLOSE = 229;
        public const short CS_CHECKPROTOCOL = 3073;
        public const short SC_CHECKPROTOCOL = 3074;
        public const short CS_LOGIN = 3075;
        public const short SC_LOGIN = 3076;
        public const short CS_SELECTGAME = 257;
        public const short SC_SELECTGAME = 258;
        public const short CS_REGISTER = 3079;
        public const short SC_REGISTER = 3080;
        public const short CS_QUICKLOGIN = 3077;
        public const short SC_QUICKLOGIN = 3078;
        public const short CS_SDKLOGIN = 3081;
        public const short SC_SDKLOGIN = 3082;
        public const short CS_MOBILEPHONELOGIN = 3083;
        public const short SC_MOBILEPHONELOGIN = 3084;
        public const short CS_BILLBOARD = 259;
        public const short SC_BILLBOARD = 260;
    }
}

namespace LoginProtocolClient
{
    using IReadMessage = SteamDWDLL.IReadMessage;
    using IWriteMessage = SteamDWDLL.IWriteMessage;
    using InStream = SteamDWDLL.InStream;
    using OutStream = SteamDWDLL.OutStream;
    using GameInfo = LoginDWDLL.GameInfo;
    using LoginInfo = LoginDWDLL.LoginInfo;
    using BillBoard = LoginDWDLL.BillBoard;
    using PlayerInfo = LoginDWDLL.PlayerInfo;
    using ScheduleWeekInfo = LoginDWDLL.ScheduleWeekInfo;
    using ScheduleInfo = LoginDWDLL.ScheduleInfo;
    using Protocol = LoginDWDLL.Protocol;

    /// <summary>
    /// Request that opens or resumes a session. openType and sessionId must be set before write is
    /// called.
    /// </summary>
    public class CS_SESSION_OPEN : IWriteMessage
    {
        public sbyte openType;//打开类型 0=新开连接 1=重连
		public string sessionId;//传重连的sessionId,为空则代表新连接

        /// <summary>
        /// Writes one signed byte for openType, then the sessionId string. The server reads them
        /// positionally, so changing the order breaks the exchange.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteSByte(openType);
            buffer.WriteString(sessionId);
        }

        public short getProtocol()
        {
            return Protocol.CS_SESSION_OPEN;
        }
    }

    public class SC_SESSION_OPEN : IReadMessage
    {
        public sbyte openType;//打开类型 0=新开连接 1=重连
        public string sessionId;//断线重连的sessionId
        public sbyte[] key;//key用于数据加密

        /// <summary>
        /// Decodes the open reply as openType, then sessionId, then the key as a short length
        /// followed by that many signed bytes. A length of 0 gives an empty key array. A negative
        /// length makes the array allocation throw before any key byte is read.
        /// </summary>
        public SC_SESSION_OPEN(OutStream buffer)
        {
            openType = buffer.ReadSByte();
            sessionId = buffer.ReadString();
            // The count is a short, so a key holds at most 32767 bytes. For example, a length of
            // 16 reads exactly 16 bytes and leaves the stream positioned after them.
            short key_length = buffer.ReadShort();
            key = new sbyte[key_length];
            for (short i = 0; i < key_length; i++)
            {
                key[i] = buffer.ReadSByte();
            }
        }
    }

    public class SC_NOTIFY : IReadMessage
    {
        public int type;
        public string message;

        /// <summary>
        /// Reads an int type followed by a string message. The stream position afterwards is the
        /// end of this body.
        /// </summary>
        public SC_NOTIFY(OutStream buffer)
        {
            type = buffer.ReadInt();
            message = buffer.ReadString();
        }
    }

    /// <summary>
    /// A request with no body; only the protocol id carried by the frame identifies it, so write
    /// adds nothing.
    /// </summary>
    public class CS_SESSION_CLOSE : IWriteMessage
    {
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return Protocol.CS_SESSION_CLOSE;
        }
    }

    public class SC_SESSION_CLOSE : IReadMessage
    {
        public sbyte type;

        /// <summary>
        /// The reply body is a single signed byte, stored in type.
        /// </summary>
        public SC_SESSION_CLOSE(OutStream buffer)
        {
            type = buffer.ReadSByte();
        }
    }


    /// <summary>
    /// The first version check. The server's answer comes back as SC_CheckProtocol.
    /// </summary>
    public class CS_CheckProtocol : IWriteMessage
    {
        public long version;//客户端当前版本号，根据LoginProtocol.java生成描述信息计算而来

        public void write(InStream buffer)
        {
            // The version goes on the wire as a 64-bit long, the same width as Protocol.VERSION.
            buffer.WriteLong(version);
        }

        public short getProtocol()
        {
            return Protocol.CS_CHECKPROTOCOL;
        }
    }

    public class SC_CheckProtocol : IReadMessage
    {
        public bool match;//是否匹配 true=匹配 false=不匹配
        public long xmlVersion;//表示配置的版本ID

        /// <summary>
        /// Reads a bool and then a long. Swapping these two reads would misalign every later field
        /// in the buffer.
        /// </summary>
        public SC_CheckProtocol(OutStream buffer)
        {
            match = buffer.ReadBool();
            xmlVersion = buffer.ReadLong();
        }
    }

    /// <summary>
    /// Account and password login. The reply is SC_Login, which carries a result code and the list
    /// of available games.
    /// </summary>
    public class CS_Login : IWriteMessage
    {
        public string username;//账号
        public string password;//密码
        public long version;//客户端当前版本号，根据LoginProtocol.java生成描述信息计算而来
        public string packagename;//包明名称
        public string useInfoId;//渠道号

        /// <summary>
        /// Field order is username, password, version, packagename, useInfoId. This is not the same
        /// order as the quick and SDK requests, where the channel id comes before the version.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(username);
            buffer.WriteString(password);
            buffer.WriteLong(version);
            buffer.WriteString(packagename);
            buffer.WriteString(useInfoId);
        }

        public short getProtocol()
        {
            return Protocol.CS_LOGIN;
        }
    }

    public class SC_Login : IReadMessage
    {
        public int result;//返回结果 1=帐号密码不匹配 2=帐号被封停 3=账号不能为空 4=版本号不匹配
        public GameInfo[] gamelist;

        /// <summary>
        /// Reads the int result, then a short count, then count groups of (int gameid, int type,
        /// string content). For example, a count of 2 reads int, int, string twice. A count of 0
        /// gives an empty array instead of null.
        /// </summary>
        public SC_Login(OutStream buffer)
        {
            result = buffer.ReadInt();
            short gamelist_length = buffer.ReadShort();
            gamelist = new GameInfo[gamelist_length];
            for (short i = 0; i < gamelist_length; i++)
            {
                // Each slot is allocated before its fields are set, because a new array contains
                // only null references.
                gamelist[i] = new GameInfo();
                gamelist[i].gameid = buffer.ReadInt();
                gamelist[i].type = buffer.ReadInt();
                gamelist[i].content = buffer.ReadString();
            }
        }
    }

    /// <summary>
    /// Sends the chosen game id, which typically comes from one of the GameInfo entries returned by
    /// a login reply.
    /// </summary>
    public class CS_SelectGame : IWriteMessage
    {
        public int gameid;

        public void write(InStream buffer)
        {
            buffer.WriteInt(gameid);
        }

        public short getProtocol()
        {
            return Protocol.CS_SELECTGAME;
        }
    }

    public class SC_SelectGame : IReadMessage
    {
        public int result;
        public int gameid;
        public string host;
        public string resourcepath;
        public string paypath;
        public int port;
        public string downloadpath;
        public string sign;
        public int loadingclose;

        /// <summary>
        /// Nine fields are read in fixed order: result, gameid, host, resourcepath, paypath, port,
        /// downloadpath, sign, loadingclose. port is an int read between two strings, so it has to
        /// stay in that position.
        /// </summary>
        public SC_SelectGame(OutStream buffer)
        {
            result = buffer.ReadInt();
            gameid = buffer.ReadInt();
            host = buffer.ReadString();
            resourcepath = buffer.ReadString();
            paypath = buffer.ReadString();
            port = buffer.ReadInt();
            downloadpath = buffer.ReadString();
            sign = buffer.ReadString();
            loadingclose = buffer.ReadInt();
        }
    }

    public class CS_Register : IWriteMessage
    {
        public string username;
        public string password;
        public int role;
        public string useInfoId;//渠道号

        /// <summary>
        /// Field order is username, password, role as an int, and then the channel id.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(username);
            buffer.WriteString(password);
            buffer.WriteInt(role);
            buffer.WriteString(useInfoId);
        }

        public short getProtocol()
        {
            return Protocol.CS_REGISTER;
        }
    }

    public class SC_Register : IReadMessage
    {
        public sbyte result;//返回结果 0=成功 -1=失败
        public int[] gameid;
        public LoginInfo info;

        /// <summary>
        /// After the result byte and the short-counted array of int game ids, one flag byte decides
        /// whether a LoginInfo block follows. Any flag other than 1 reads nothing more and leaves
        /// info null.
        /// </summary>
        public SC_Register(OutStream buffer)
        {
            result = buffer.ReadSByte();
            short gameid_length = buffer.ReadShort();
            gameid = new int[gameid_length];
            for (short i = 0; i < gameid_length; i++)
            {
                gameid[i] = buffer.ReadInt();
            }
            // The flag is read even when the game id count is 0, so the decoder always consumes at
            // least four bytes, assuming a short takes two bytes.
            sbyte flag = buffer.ReadSByte();
            if (flag == 1)
            {
                // The LoginInfo fields are read in the order accountId, playerId, account,
                // chargeList, firstChangeType (a signed byte), sign.
                info = new LoginInfo();
                info.accountId = buffer.ReadInt();
                info.playerId = buffer.ReadInt();
                info.account = buffer.ReadString();
                info.chargeList = buffer.ReadString();
                info.firstChangeType = buffer.ReadSByte();
                info.sign = buffer.ReadString();
            }
        }
    }

    public class CS_QuickLogin : IWriteMessage
    {
        public string deviceId;//设备唯一标识
        public string useInfoId;//渠道号
        public long version;//客户端当前版本号，根据LoginProtocol.java生成描述信息计算而来
        public string packagename;//包明名称
        public int role;//0=注册 1=登录 2=判断是否使用过账号

        /// <summary>
        /// Field order is deviceId, useInfoId, version as a long, packagename, role as an int. The
        /// role value sets what the server does with the request.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(deviceId);
            buffer.WriteString(useInfoId);
            buffer.WriteLong(version);
            buffer.WriteString(packagename);
            buffer.WriteInt(role);
        }

        public short getProtocol()
        {
            return Protocol.CS_QUICKLOGIN;
        }
    }

    public class SC_QuickLogin : IReadMessage
    {
        public int result;//返回结果 1=成功 2=账号被封停 3=账号不能为空 4=版本号不匹配 5=输入账号不匹配 6=平台方token不匹配 7=手机号不匹配 8=密码错误 9=验证码错误 (10=登录  11=注册)

        public GameInfo[] gamelist;

        /// <summary>
        /// Same wire layout as SC_Login: an int result, then a short-counted list of GameInfo
        /// entries made of int, int, string.
        /// </summary>
        public SC_QuickLogin(OutStream buffer)
        {
            result = buffer.ReadInt();
            short gamelist_length = buffer.ReadShort();
            gamelist = new GameInfo[gamelist_length];
            for (short i = 0; i < gamelist_length; i++)
            {
                gamelist[i] = new GameInfo();
                gamelist[i].gameid = buffer.ReadInt();
                gamelist[i].type = buffer.ReadInt();
                gamelist[i].content = buffer.ReadString();
            }
        }
    }

    public class CS_SDKLogin : IWriteMessage
    {
        public string deviceId;//设备唯一标识
        public string useInfoId;//渠道号
        public long version;//客户端当前版本号，根据LoginProtocol.java生成描述信息计算而来
        public string packagename;//包明名称
        public int role;//0=注册 1=登录 2=判断是否使用过账号
        public string token;

        /// <summary>
        /// Identical to CS_QuickLogin's write, except that the token string is appended after role,
        /// so the two request layouts share a common prefix.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(deviceId);
            buffer.WriteString(useInfoId);
            buffer.WriteLong(version);
            buffer.WriteString(packagename);
            buffer.WriteInt(role);
            buffer.WriteString(token);
        }

        public short getProtocol()
        {
            return Protocol.CS_SDKLOGIN;
        }
    }

    public class SC_SDKLogin : IReadMessage
    {
        public int result;//返回结果 1=成功 2=账号被封停 3=账号不能为空 4=版本号不匹配 5=输入账号不匹配 6=平台方token不匹配 7=手机号不匹配 8=密码错误 9=验证码错误 (10=登录  11=注册)
        public GameInfo[] gamelist;

        /// <summary>
        /// Decodes the same layout as SC_QuickLogin and SC_Login. It is kept as a separate type so
        /// that parseMessage can send it to its own callback.
        /// </summary>
        public SC_SDKLogin(OutStream buffer)
        {
            result = buffer.ReadInt();
            short gamelist_length = buffer.ReadShort();
            gamelist = new GameInfo[gamelist_length];
            for (short i = 0; i < gamelist_length; i++)
            {
                gamelist[i] = new GameInfo();
                gamelist[i].gameid = buffer.ReadInt();
                gamelist[i].type = buffer.ReadInt();
                gamelist[i].content = buffer.ReadString();
            }
        }
    }

    public class CS_MobilePhoneLogin : IWriteMessage
    {
        public string deviceId;//账号
        public string password;//密码
        public string authcode;//验证码
        public string useInfoId;//渠道号
        public long version;//客户端当前版本号，根据LoginProtocol.java生成描述信息计算而来
        public string packagename;//包明名称
        public int role;//对应CS_QUICKLOGIN

        /// <summary>
        /// The order here is deviceId, password, authcode, useInfoId, version, packagename, role.
        /// The two extra strings sit between deviceId and the channel id, so this prefix does not
        /// match the quick login layout.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(deviceId);
            buffer.WriteString(password);
            buffer.WriteString(authcode);
            buffer.WriteString(useInfoId);
            buffer.WriteLong(version);
            buffer.WriteString(packagename);
            buffer.WriteInt(role);
        }

        public short getProtocol()
        {
            return Protocol.CS_MOBILEPHONELOGIN;
        }
    }

    public class SC_MobilePhoneLogin : IReadMessage
    {
        public int result;//返回结果 1=成功 2=账号被封停 3=账号不能为空 4=版本号不匹配 5=输入账号不匹配 6=平台方token不匹配 7=手机号不匹配 8=密码错误 9=验证码错误 (10=登录  11=注册)
        public GameInfo[] gamelist;

        /// <summary>
        /// Same result-plus-game-list layout as the other login replies.
        /// </summary>
        public SC_MobilePhoneLogin(OutStream buffer)
        {
            result = buffer.ReadInt();
            short gamelist_length = buffer.ReadShort();
            gamelist = new GameInfo[gamelist_length];
            for (short i = 0; i < gamelist_length; i++)
            {
                gamelist[i] = new GameInfo();
                gamelist[i].gameid = buffer.ReadInt();
                gamelist[i].type = buffer.ReadInt();
                gamelist[i].content = buffer.ReadString();
            }
        }
    }

    /// <summary>
    /// Requests the announcement list with an empty body; the reply is SC_BillBoard.
    /// </summary>
    public class CS_BillBoard : IWriteMessage
    {
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return Protocol.CS_BILLBOARD;
        }
    }

    public class SC_BillBoard : IReadMessage
    {
        public sbyte result;
        public BillBoard[] BillBoardlist;

        /// <summary>
        /// Reads a result byte, then a short count of entries, each laid out as int billid, int
        /// type, string content, long starttime, long endtime. For example, a count of 3 reads that
        /// five-field group three times.
        /// </summary>
        public SC_BillBoard(OutStream buffer)
        {
            result = buffer.ReadSByte();
            short BillBoardlist_length = buffer.ReadShort();
            BillBoardlist = new BillBoard[BillBoardlist_length];
            for (short i = 0; i < BillBoardlist_length; i++)
            {
                BillBoardlist[i] = new BillBoard();
                BillBoardlist[i].billid = buffer.ReadInt();
                BillBoardlist[i].type = buffer.ReadInt();
                BillBoardlist[i].content = buffer.ReadString();
                BillBoardlist[i].starttime = buffer.ReadLong();
                BillBoardlist[i].endtime = buffer.ReadLong();
            }
        }
    }
    /// <summary>
    /// One class serves both directions. The constructor decodes a single long, and write encodes
    /// the same long. A received heartbeat can therefore be written back with its timestamp
    /// unchanged.
    /// </summary>
    public class SESSION_HB : IWriteMessage, IReadMessage
    {
        public long timestamp;//客户端发送时间戳，由发送的时间戳计算出网络延迟时间

        public SESSION_HB(OutStream buffer)
        {
            timestamp = buffer.ReadLong();
        }

        public void write(InStream buffer)
        {
            buffer.WriteLong(timestamp);
        }

        public short getProtocol()
        {
            return Protocol.SESSION_HB;
        }
    }

    /// <summary>
    /// Subclasses supply one callback per server message. parseMessage calls them synchronously on
    /// the thread that calls parseMessage, passing through the session object it was given without
    /// touching it.
    /// </summary>
    public abstract class MessageHandler
    {
        public abstract void onSessionHB(object session, SESSION_HB message);
        public abstract void onSC_SESSION_OPEN(object session, SC_SESSION_OPEN message);
        public abstract void onSC_NOTIFY(object session, SC_NOTIFY message);
        public abstract void onSC_SESSION_CLOSE(object session, SC_SESSION_CLOSE message);
        public abstract void onSC_CheckProtocol(object session, SC_CheckProtocol message);
        public abstract void onSC_Login(object session, SC_Login message);
        public abstract void onSC_SelectGame(object session, SC_SelectGame message);
        public abstract void onSC_Register(object session, SC_Register message);
        public abstract void onSC_QuickLogin(object session, SC_QuickLogin message);
        public abstract void onSC_SDKLogin(object session, SC_SDKLogin message);
        public abstract void onSC_MobilePhoneLogin(object session, SC_MobilePhoneLogin message);
        public abstract void onSC_BillBoard(object session, SC_BillBoard message);

        /// <summary>
        /// The buffer must be positioned at the start of a frame laid out as a short length, then a
        /// short protocol id, then the body. On return, the buffer is positioned after whatever the
        /// chosen decoder read.
        /// </summary>
        public void parseMessage(object session, OutStream buffer)
        {
            // Reading the length prefix moves the stream forward, so the next read lands on the
            // protocol id.
            short datalength = buffer.ReadShort();
            short protocol = buffer.ReadShort();
            // Each case builds the decoder first, which consumes the body, and then calls the
            // callback. An id with no matching case calls no callback and leaves the body unread
            // in the buffer.
            switch (protocol)
            {
                // A heartbeat arrives through the same id used for sending it, and is decoded by
                // SESSION_HB's stream constructor.
                case Protocol.SESSION_HB:
                    onSessionHB(session, new SESSION_HB(buffer));
                    break;
                case Protocol.SC_SESSION_OPEN:
                    onSC_SESSION_OPEN(session, new SC_SESSION_OPEN(buffer));
                    break;
                case Protocol.SC_NOTIFY:
                    onSC_NOTIFY(session, new SC_NOTIFY(buffer));
                    break;
                case Protocol.SC_SESSION_CLOSE:
                    onSC_SESSION_CLOSE(session, new SC_SESSION_CLOSE(buffer));
                    break;
                case Protocol.SC_CHECKPROTOCOL:
                    onSC_CheckProtocol(session, new SC_CheckProtocol(buffer));
                    break;
                case Protocol.SC_LOGIN:
                    onSC_Login(session, new SC_Login(buffer));
                    break;
                case Protocol.SC_SELECTGAME:
                    onSC_SelectGame(session, new SC_SelectGame(buffer));
                    break;
                case Protocol.SC_REGISTER:
                    onSC_Register(session, new SC_Register(buffer));
                    break;
                case Protocol.SC_QUICKLOGIN:
                    onSC_QuickLogin(session, new SC_QuickLogin(buffer));
                    break;
                case Protocol.SC_SDKLOGIN:
                    onSC_SDKLogin(session, new SC_SDKLogin(buffer));
                    break;
                case Protocol.SC_MOBILEPHONELOGIN:
                    onSC_MobilePhoneLogin(session, new SC_MobilePhoneLogin(buffer));
                    break;
                case Protocol.SC_BILLBOARD:
                    onSC_BillBoard(session, new SC_BillBoard(buffer));
                    break;
            }
        }
    }
}

// Stand-in for the story games' server: answers the YKQ protocol (003, GameProtocolClient) and the YJ protocol (005, RenveVik) up to the start of a story.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SteamDWDLL;
using Ids = GameDWDLL.Protocol;
using YjIds = TalsaTo.Protocol;

namespace GameServer
{
    /// <summary>
    /// One port for both games: the sign a connection logs in with tells which game (and so which
    /// protocol) it plays. The messages served here have the same ids and layouts in both protocols,
    /// which the constructor checks.
    /// </summary>
    class StoryServer : FrameServer
    {
        readonly StandInServers servers;

        public StoryServer(StandInServers _servers, int port) : base("story", port)
        {
            servers = _servers;
            short[] ykq = { Ids.CS_SESSION_OPEN, Ids.SC_SESSION_OPEN, Ids.CS_SESSION_CLOSE, Ids.SC_SESSION_CLOSE, Ids.SESSION_HB,
                Ids.CS_SESSION_HB, Ids.SC_SESSION_HB, Ids.CS_CHECKPROTOCOL, Ids.SC_CHECKPROTOCOL, Ids.CS_LOGIN, Ids.SC_LOGIN,
                Ids.CS_LOGINOUT, Ids.SC_LOGINOUT, Ids.CS_LOADINGFINISH, Ids.SC_GAMEPROCESS, Ids.SC_GAMERESOURCE };
            short[] yj = { YjIds.CS_SESSION_OPEN, YjIds.SC_SESSION_OPEN, YjIds.CS_SESSION_CLOSE, YjIds.SC_SESSION_CLOSE, YjIds.SESSION_HB,
                YjIds.CS_SESSION_HB, YjIds.SC_SESSION_HB, YjIds.CS_CHECKPROTOCOL, YjIds.SC_CHECKPROTOCOL, YjIds.CS_LOGIN, YjIds.SC_LOGIN,
                YjIds.CS_LOGINOUT, YjIds.SC_LOGINOUT, YjIds.CS_LOADINGFINISH, YjIds.SC_GAMEPROCESS, YjIds.SC_GAMERESOURCE };
            if (!ykq.SequenceEqual(yj))
                throw new InvalidOperationException("the YKQ and YJ protocols no longer share the story server's ids");
        }

        static string GameName(int gameId)
        {
            return gameId == StandInServers.YKQ ? "YKQ" : gameId == StandInServers.YJ ? "YJ" : "-";
        }

        protected override bool Handle(Conn c, short protocol, OutStream r)
        {
            switch (protocol)
            {
                case Ids.CS_SESSION_HB:
                {
                    long time = r.ReadLong();
                    Write(c, "heartbeat " + time);
                    c.Send(Ids.SC_SESSION_HB, w => w.WriteLong(time));
                    break;
                }
                case Ids.CS_CHECKPROTOCOL:
                {
                    long version = r.ReadLong();
                    long current = c.GameId == StandInServers.YJ ? YjIds.VERSION : Ids.VERSION;
                    c.Send(Ids.SC_CHECKPROTOCOL, w => { w.WriteBool(version == current); w.WriteLong(current); });
                    break;
                }
                case Ids.CS_LOGIN:
                {
                    string sign = r.ReadString();
                    r.ReadString();     // accountid
                    r.ReadString();     // useInfoId
                    int gameId = servers.GameOfSign(sign);
                    // 0 = logged in (what CommandYKQ/CommandYJ.RtLogin take as success), -1 = a sign the login server did not give
                    sbyte result = (sbyte)(gameId > 0 ? 0 : -1);
                    if (gameId > 0) c.GameId = gameId;
                    Write(c, "login " + GameName(gameId) + " -> " + result);
                    c.Send(Ids.SC_LOGIN, w => w.WriteSByte(result));
                    if (gameId > 0) SendResources(c);
                    break;
                }
                case Ids.CS_LOADINGFINISH:
                    if (c.GameId == 0)
                    {
                        Write(c, "loading finish before login, ignored");
                        break;
                    }
                    Write(c, "loading finish " + GameName(c.GameId));
                    c.Send(Ids.SC_GAMEPROCESS, w => w.WriteSByte(0));       // 0: the story may start
                    break;
                case Ids.CS_LOGINOUT:
                    r.ReadInt();        // playerid
                    Write(c, "log out");
                    c.Send(Ids.SC_LOGINOUT, w => w.WriteSByte(0));
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The resource list, in as many SC_GameResource frames as needed to keep each under the
        /// short frame length; the last has end set (an empty folder gives one empty, ended frame).
        /// </summary>
        void SendResources(Conn c)
        {
            List<Resource> list = Resources(servers.GameFolder(c.GameId));
            Write(c, list.Count + " resources from " + servers.GameFolder(c.GameId));
            int next = 0;
            do
            {
                int start = next, size = 11;    // header, max, end, count
                while (next < list.Count && size + 14 + Encoding.UTF8.GetByteCount(list[next].Name) < 30000)
                    size += 14 + Encoding.UTF8.GetByteCount(list[next++].Name);
                bool end = next >= list.Count;
                c.Send(Ids.SC_GAMERESOURCE, w =>
                {
                    w.WriteInt(list.Count);     // max
                    w.WriteBool(end);
                    w.WriteShort((short)(next - start));
                    for (int i = start; i < next; i++)
                    {
                        w.WriteInt(list[i].Idx);
                        w.WriteString(list[i].Name);
                        w.WriteInt(list[i].Type);
                        w.WriteInt(list[i].Ver);
                    }
                });
            } while (next < list.Count);
        }

        public class Resource
        {
            public int Idx;
            public string Name;
            public int Type;
            public int Ver;
        }

        /// <summary>
        /// LoadingMgr fetches type 1 from &lt;resourcepath&gt;/AndroidConfig/&lt;name&gt;?ver=, types 2, 3, 4,
        /// 6 and 7 from &lt;resourcepath&gt;/AndroidRes/&lt;name&gt;?ver=, and type 5 from
        /// &lt;resourcepath&gt;/Video/&lt;name&gt;.mp4; so the list is made of the game folder's files there:
        /// AndroidConfig/* type 1, AndroidRes/* type 2 (7 for the story bundle "storyconfig" or
        /// "yj_storyconfig"), Video/*.mp4 type 5 without its ".mp4". ver is the file's last write time
        /// in Unix seconds, idx counts from 1.
        /// </summary>
        public static List<Resource> Resources(string folder)
        {
            List<Resource> list = new List<Resource>();
            Add(list, Path.Combine(folder, "AndroidConfig"), "*", name => 1, false);
            Add(list, Path.Combine(folder, "AndroidRes"), "*", name => name == "storyconfig" || name == "yj_storyconfig" ? 7 : 2, false);
            Add(list, Path.Combine(folder, "Video"), "*.mp4", name => 5, true);
            return list;
        }

        static void Add(List<Resource> list, string dir, string pattern, Func<string, int> type, bool dropExtension)
        {
            if (!Directory.Exists(dir)) return;
            string[] files = Directory.GetFiles(dir, pattern);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                string name = dropExtension ? Path.GetFileNameWithoutExtension(file) : Path.GetFileName(file);
                if (name.StartsWith(".")) continue;
                list.Add(new Resource
                {
                    Idx = list.Count + 1,
                    Name = name,
                    Type = type(name),
                    Ver = (int)new DateTimeOffset(File.GetLastWriteTimeUtc(file)).ToUnixTimeSeconds(),
                });
            }
        }
    }
}

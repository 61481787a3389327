// Stand-in for the game's servers: starts the login server, the story server and the resource server on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SteamDWDLL;

namespace GameServer
{
    /// <summary>
    /// The three stand-in servers of one run, sharing the accounts registered and the signs given out.
    /// Ports 0 pick free ports. Tests start it in-process; Program.Main starts it from the command line.
    /// </summary>
    public sealed class StandInServers : IDisposable
    {
        /// <summary>Game ids: the client's DataStroy takes id 1 for YKQ and 2 for YJ.</summary>
        public const int YKQ = 1, YJ = 2;

        /// <summary>Where the servers write what they do; null is silent.</summary>
        public static Action<string> Log = Console.WriteLine;

        public int LoginPort { get { return login.Port; } }
        public int StoryPort { get { return story.Port; } }
        public int HttpPort { get { return http.Port; } }
        public string Folder { get; private set; }
        public int[] Games { get; private set; }

        internal readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        internal readonly Dictionary<string, int> signs = new Dictionary<string, int>();    // sign -> game id
        int nextAccountId = 10000;

        LoginServer login;
        StoryServer story;
        ResourceServer http;

        /// <summary>Serves folder over HTTP; games is a list of YKQ and/or YJ (both when null).</summary>
        public static StandInServers Start(string folder, int loginPort = 0, int storyPort = 0, int httpPort = 0, int[] games = null)
        {
            StandInServers s = new StandInServers();
            s.Folder = Path.GetFullPath(folder);
            s.Games = games ?? new[] { YKQ, YJ };
            try
            {
                s.http = new ResourceServer(s.Folder, httpPort);
                s.story = new StoryServer(s, storyPort);
                s.login = new LoginServer(s, loginPort);
            }
            catch
            {
                s.Dispose();
                throw;
            }
            Write("stand-in servers: login 127.0.0.1:" + s.LoginPort + ", story 127.0.0.1:" + s.StoryPort +
                  ", http://127.0.0.1:" + s.HttpPort + "/ serving " + s.Folder);
            return s;
        }

        /// <summary>
        /// The folder of one game's files: folder/&lt;gameid&gt; when it exists, otherwise the folder itself.
        /// </summary>
        public string GameFolder(int gameId)
        {
            string sub = Path.Combine(Folder, gameId.ToString());
            return Directory.Exists(sub) ? sub : Folder;
        }

        /// <summary>The resource address SC_SelectGame gives for a game (the URL of GameFolder).</summary>
        public string ResourceAddress(int gameId)
        {
            string url = "http://127.0.0.1:" + HttpPort + "/";
            return GameFolder(gameId) == Folder ? url : url + gameId + "/";
        }

        internal Account FindOrAdd(string key, string password, bool add)
        {
            lock (accounts)
            {
                Account a;
                if (!accounts.TryGetValue(key, out a) && add)
                {
                    a = new Account { Id = ++nextAccountId, Key = key, Password = password };
                    accounts.Add(key, a);
                }
                return a;
            }
        }

        internal string NewSign(int gameId)
        {
            string sign = NewId();
            lock (signs) signs[sign] = gameId;
            return sign;
        }

        internal int GameOfSign(string sign)
        {
            int game;
            lock (signs) return sign != null && signs.TryGetValue(sign, out game) ? game : 0;
        }

        internal static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        internal static void Write(string text)
        {
            Action<string> log = Log;
            if (log != null) log(text);
        }

        public void Dispose()
        {
            if (login != null) login.Dispose();
            if (story != null) story.Dispose();
            if (http != null) http.Dispose();
        }
    }

    class Account
    {
        public int Id;
        public string Key;
        public string Password;
    }

    /// <summary>One client connection: its socket and what the server remembers about it.</summary>
    class Conn
    {
        public TcpClient Client;
        public string Name;
        public string SessionId;
        public Account Account;
        public int GameId;

        /// <summary>Sends one frame: short length (counting itself), short protocol id, body.</summary>
        public void Send(short protocol, Action<InStream> body)
        {
            InStream b = new InStream();
            b.WriteShort(0);
            b.WriteShort(protocol);
            if (body != null) body(b);
            b.WriteShort(0, (short)b.GetSize());
            byte[] bytes = b.GetByteStream();
            lock (this) Client.GetStream().Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>
    /// A TCP server on 127.0.0.1 reading length-prefixed frames; each connection has its own thread.
    /// </summary>
    abstract class FrameServer : IDisposable
    {
        readonly TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();
        readonly string name;
        public readonly int Port;

        protected FrameServer(string _name, int port)
        {
            name = _name;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = name + " accept" }.Start();
        }

        /// <summary>Answers one request (body is positioned after the protocol id); false for an unknown id.</summary>
        protected abstract bool Handle(Conn c, short protocol, OutStream body);

        // The session messages have the same ids and layouts in the three protocols. openType 1
        // reconnects with the old session id; 0 opens a new session. The session key (the client
        // keeps it unused) is eight random bytes. Closing (0: on request) also logs the account out.
        bool HandleSession(Conn c, short protocol, OutStream r)
        {
            switch (protocol)
            {
                case LoginDWDLL.Protocol.CS_SESSION_OPEN:
                {
                    sbyte openType = r.ReadSByte();
                    string sessionId = r.ReadString();
                    c.SessionId = openType == 1 && sessionId.Length > 0 ? sessionId : StandInServers.NewId();
                    Write(c, "session open " + c.SessionId);
                    byte[] key = new byte[8];
                    Random.Shared.NextBytes(key);
                    c.Send(LoginDWDLL.Protocol.SC_SESSION_OPEN, w =>
                    {
                        w.WriteSByte(openType);
                        w.WriteString(c.SessionId);
                        w.WriteShort((short)key.Length);
                        foreach (byte b in key) w.WriteSByte((sbyte)b);
                    });
                    return true;
                }
                case LoginDWDLL.Protocol.CS_SESSION_CLOSE:
                    Write(c, "session close");
                    c.Account = null;
                    c.Send(LoginDWDLL.Protocol.SC_SESSION_CLOSE, w => w.WriteSByte(0));
                    return true;
                case LoginDWDLL.Protocol.SESSION_HB:
                {
                    long timestamp = r.ReadLong();
                    c.Send(LoginDWDLL.Protocol.SESSION_HB, w => w.WriteLong(timestamp));
                    return true;
                }
            }
            return false;
        }

        protected void Write(Conn c, string text)
        {
            StandInServers.Write("[" + c.Name + "] " + text);
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(client);
                Conn c = new Conn { Client = client, Name = name + " " + client.Client.RemoteEndPoint };
                new Thread(() => Serve(c)) { IsBackground = true, Name = c.Name }.Start();
            }
        }

        void Serve(Conn c)
        {
            byte[] chunk = new byte[4096];
            List<byte> pending = new List<byte>();
            try
            {
                NetworkStream stream = c.Client.GetStream();
                int n;
                while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    pending.AddRange(new ArraySegment<byte>(chunk, 0, n));
                    // Several frames can come in one read, and a frame can be split across reads.
                    while (pending.Count >= 2)
                    {
                        int length = (pending[0] << 8) | pending[1];
                        if (length < 4)
                        {
                            Write(c, "bad frame length " + length + ", closing");
                            return;
                        }
                        if (pending.Count < length) break;
                        byte[] frame = pending.GetRange(0, length).ToArray();
                        pending.RemoveRange(0, length);
                        Dispatch(c, frame);
                    }
                }
            }
            catch (Exception)
            {
                // the client went away or the server is stopping
            }
            finally
            {
                c.Client.Close();
                lock (clients) clients.Remove(c.Client);
            }
        }

        void Dispatch(Conn c, byte[] frame)
        {
            OutStream body = new OutStream(frame);
            body.ReadShort();
            short protocol = body.ReadShort();
            try
            {
                if (!HandleSession(c, protocol, body) && !Handle(c, protocol, body))
                    Write(c, "unknown protocol " + protocol + " (" + body.getRemain() + " bytes), ignored");
                else if (body.getRemain() > 0)
                    Write(c, "protocol " + protocol + ": " + body.getRemain() + " bytes left unread");
            }
            catch (IndexOutOfRangeException)
            {
                Write(c, "protocol " + protocol + ": body shorter than its layout, ignored");
            }
            catch (Exception e) when (!(e is IOException || e is SocketException || e is ObjectDisposedException))
            {
                Write(c, "protocol " + protocol + ": " + e);
            }
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient client in clients) client.Close();
                clients.Clear();
            }
        }
    }

    static class Program
    {
        /// <summary>
        /// dotnet run --project stubs/GameServer -- --folder DIR [--login-port 22000] [--story-port 22001]
        /// [--http-port 22080] [--games 1,2]
        /// </summary>
        static int Main(string[] args)
        {
            string folder = ".";
            int loginPort = 22000, storyPort = 22001, httpPort = 22080;
            List<int> games = new List<int>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--folder": folder = value; break;
                    case "--login-port": loginPort = int.Parse(value); break;
                    case "--story-port": storyPort = int.Parse(value); break;
                    case "--http-port": httpPort = int.Parse(value); break;
                    case "--games": foreach (string g in value.Split(',')) games.Add(int.Parse(g)); break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            if (args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: GameServer [--folder DIR] [--login-port N] [--story-port N] [--http-port N] [--games 1,2]");
                return 2;
            }
            if (!Directory.Exists(folder))
            {
                Console.Error.WriteLine("no folder " + folder);
                return 2;
            }
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            using (StandInServers.Start(folder, loginPort, storyPort, httpPort, games.Count > 0 ? games.ToArray() : null))
            {
                stop.WaitOne();
            }
            return 0;
        }
    }
}

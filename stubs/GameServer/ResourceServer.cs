// Stand-in for the game's resource (CDN) server: serves the files of one folder over HTTP on 127.0.0.1 (and logs the POSTs of the client's error reports).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// GET or HEAD /a/b?ver=3 answers the file folder/a/b (the query is ignored), 404 when there is
    /// none or the path leaves the folder. A POST to any path (LogTools' error reports) is logged
    /// and answered "ok".
    /// </summary>
    class ResourceServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string root;
        public readonly int Port;

        public ResourceServer(string folder, int port)
        {
            root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            Port = port != 0 ? port : FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "http" }.Start();
        }

        /// <summary>HttpListener cannot take port 0, so a free port is found first.</summary>
        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        void Serve(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string method = context.Request.HttpMethod;
                string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
                string file = Path.GetFullPath(Path.Combine(root, path));
                if (method == "POST")
                {
                    string text = new StreamReader(context.Request.InputStream).ReadToEnd();
                    StandInServers.Write("[http] POST " + context.Request.Url.PathAndQuery + ": " + Uri.UnescapeDataString(text.Replace('+', ' ')));
                    byte[] ok = { (byte)'o', (byte)'k' };
                    response.OutputStream.Write(ok, 0, ok.Length);
                }
                else if (method != "GET" && method != "HEAD")
                {
                    response.StatusCode = 405;
                }
                else if (!file.StartsWith(root, StringComparison.Ordinal) || !File.Exists(file))
                {
                    response.StatusCode = 404;
                }
                else
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    response.ContentType = "application/octet-stream";
                    response.ContentLength64 = bytes.Length;
                    if (method == "GET") response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                StandInServers.Write("[http] " + method + " " + context.Request.Url.PathAndQuery + " -> " + response.StatusCode);
            }
            catch (Exception e)
            {
                StandInServers.Write("[http] " + e.Message);
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (Exception) { }
        }
    }
}

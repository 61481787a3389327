/*
 * Tests how ClientSocket cuts buffered bytes into packets, each led by a two-byte big-endian
 * length that counts the length bytes themselves. It also tests how the net manager handles read
 * failures, refused connections and connections the server closes. Packets go to an IAnalysisData
 * collector, and errors are read from the tip text.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using SteamDWDLL;
using UnityEngine;
using Xunit;

// The socket's packet cutting and the network error rules.
[Collection("client")]
public class NetTests
{
    /// <summary>
    /// Stores each packet that GetBytePackage hands over, in arrival order.
    /// </summary>
    class Collector : IAnalysisData
    {
        public List<byte[]> packets = new List<byte[]>();
        public void AnalySisData(byte[] data) { packets.Add(data); }
    }

    static (ClientSocket, Collector) Socket()
    {
        ClientSocket socket = new ClientSocket("127.0.0.1", 1, AddressFamily.InterNetwork);
        Collector collector = new Collector();
        socket.AnalysisHandler = collector;
        return (socket, collector);
    }

    [Fact]
    public void TwoPacketsInOneReadAndOneSplitOverTwo()
    {
        var (socket, got) = Socket();
        ReceiveBuffer buffer = new ReceiveBuffer();
        // Lengths 4 and 3 make two whole packets; the last two bytes, 0 and 5, start a five-byte
        // packet that stays buffered.
        buffer.Write(new byte[] { 0, 4, 1, 2, 0, 3, 9, 0, 5 }, 9);
        socket.GetBytePackage(buffer);
        Assert.Equal(2, got.packets.Count);
        Assert.Equal(new byte[] { 0, 4, 1, 2 }, got.packets[0]);
        Assert.Equal(new byte[] { 0, 3, 9 }, got.packets[1]);

        // Three more bytes complete it, since 2 buffered plus 3 is 5, so the buffer ends empty.
        buffer.Write(new byte[] { 7, 8, 9 }, 3);
        socket.GetBytePackage(buffer);
        Assert.Equal(new byte[] { 0, 5, 7, 8, 9 }, got.packets[2]);
        Assert.Equal(0, buffer.GetLength());
    }

    [Fact]
    public void LengthUnderTwoDropsWhatIsBuffered()
    {
        var (socket, got) = Socket();
        ReceiveBuffer buffer = new ReceiveBuffer();
        // A length of 1 is shorter than its own header, so the whole buffer is discarded,
        // including the valid packet after it.
        buffer.Write(new byte[] { 0, 1, 0, 4, 1, 2 }, 6);
        socket.GetBytePackage(buffer);
        Assert.Empty(got.packets);
        Assert.Equal(0, buffer.GetLength());
    }

    [Fact]
    public void ReadFailureClosesAndReportsOnce()
    {
        Client.Start();
        MyGirl.netMgr.SetNetPhase(NetDef.NetPhase.LOGIN);
        MyGirl.netMgr.Run(0);
        NetService.SocketError = "Read failure";
        // The SocketError is taken up on this Run: the phase drops to NULL, a tip shows and the
        // error string is cleared.
        MyGirl.netMgr.Run(0);
        Assert.Equal(NetDef.NetPhase.NULL, MyGirl.netMgr.GetNetPhase());
        Assert.Contains("Read failure", Client.TipText());
        Assert.Equal(string.Empty, NetService.SocketError);

        MyGirl.sceneMgr.tip.Clear();
        NetService.SocketError = "Read failure";
        // After the first report, the same error again shows no tip.
        MyGirl.netMgr.Run(0);
        Assert.Null(Client.TipText());
    }

    [Fact]
    public void ARefusedConnectionIsReported()
    {
        Client.Start();
        // Binding a listener and then stopping it leaves a loopback port with nothing listening,
        // so the connect is refused.
        System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        closed.Start();
        MyGirl.dataMgr.net.loginIP = "127.0.0.1";
        MyGirl.dataMgr.net.loginPort = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();

        MyGirl.netMgr.ConnectLogin();
        MyGirl.netMgr.Run(0);
        Assert.Contains("Connection refused", Client.TipText());
    }

    [Fact]
    public void AConnectionTheServerClosesIsReported()
    {
        Client.Start();
        TcpListener server = new TcpListener(System.Net.IPAddress.Loopback, 0);
        server.Start();
        MyGirl.dataMgr.net.loginIP = "127.0.0.1";
        MyGirl.dataMgr.net.loginPort = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;

        MyGirl.netMgr.ConnectLogin();
        // The server accepts the connection and closes it at once, which the client sees as a read
        // failure.
        server.AcceptTcpClient().Close();
        server.Stop();
        Client.Until(() => Client.TipText() != null);
        Assert.Contains("Read failure", Client.TipText());
    }
}

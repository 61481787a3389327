/*
 * Connects to a TCP server, then on a background thread reads bytes into a growable buffer and
 * cuts them into packets that start with a 2-byte big-endian length, handing each packet to the
 * analysis handler's method. Connection, read and send failures are caught and recorded as text in
 * NetService.SocketError instead of being thrown. A server close, or a read error reading "Read
 * failure", stops the read loop. ReceiveBuffer holds bytes between reads, so a packet split across
 * reads is rebuilt before delivery.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
/// <summary>
/// Socket工具
/// </summary>

namespace SteamDWDLL
{
    public class ReceiveBuffer
    {
        /// <summary>
        /// Starts at 1024 bytes; readIndex marks the next unread byte and writeIndex the end of
        /// written data, so the unread data is readIndex up to writeIndex.
        /// </summary>
        private Byte[] buffer = new Byte[1024];
        private int readIndex;
        private int writeIndex;

       
        /// <summary>
        /// 进buffer
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="size"></param>
        public void Write(Byte[] bytes, int size)
        {
            if (buffer.Length < writeIndex + size)
            {
                // The new size is double the old length plus the incoming size, which fits because
                // writeIndex never exceeds the old length; for example, length 1024, writeIndex
                // 900 and size 512 give 2560 bytes.
                Byte[] newbyte = new Byte[buffer.Length * 2 + size];
                System.Buffer.BlockCopy(buffer, 0, newbyte, 0, buffer.Length);
                buffer = newbyte;
            }
            System.Buffer.BlockCopy(bytes, 0, buffer, writeIndex, size);
            writeIndex += size;
        }
        
        

        /// <summary>
        /// 取出buffer
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="length"></param>
        public void RemoveBytes(Byte[] bytes, int length)
        {
            System.Buffer.BlockCopy(buffer, readIndex, bytes, 0, length);

            readIndex += length;
            // Once every byte is read, both indices go back to 0, so later writes reuse the array
            // from the start; until then, the space before readIndex is not reclaimed.
            if (readIndex == writeIndex)
            {
                readIndex = 0;
                writeIndex = 0;
            }

        }

        /// <summary>
        /// 先读一个short
        /// </summary>
        /// <returns></returns>
        public short ReadShort()
        {
            // Reads the length prefix without consuming it, high byte first; 0x00 0x0A gives 10,
            // and values from 0x8000 up come out negative after the Int16 cast.
            return (Int16)(((buffer[readIndex] & 0xff) << 8) | (buffer[readIndex + 1] & 0xff));
        }

        public int GetLength()
        {
            return writeIndex - readIndex;
        }

        public byte[] GetBytes()
        {
            // Returns the backing array itself, which may hold consumed and unused bytes outside
            // the readable range.
            return buffer;
        }
    }
    /// <summary>
    /// TCP client that reads on a background thread and passes each complete length-prefixed packet
    /// to the AnalysisHandler.
    /// </summary>
    public class ClientSocket
    {
        private TcpClient tcpClient;
        public IPEndPoint endPoint;
        private NetworkStream NetStream;
        private Thread ListenThread;
        private bool isListening;
        public bool IsConnectionSuccessful;
        private string socketexception;
        public string connectip;
        public int connectport;
        public AddressFamily connecttype;
    
        public delegate void AnalysisData(byte[] data);
        private AnalysisData analysis;
       
        private IAnalysisData analysisHandler;
        private ReceiveBuffer receiveBufferPool = new ReceiveBuffer();
     
        public INetWorkSocketException NetWorkException;
     

        public ClientSocket(string ip, int port, AddressFamily ipType)
        {
            try
            {
                this.connectip = ip;
                this.connectport = port;
                this.connecttype = ipType;
                this.endPoint = new IPEndPoint(IPAddress.Parse(ip), port);

            }
            catch (Exception er)
            {
                NetService.tools.DebugLog("Socket error" + er.Message);
                if (NetWorkException != null)
                    NetWorkException.OnIPParseException(er.Message);
            }
            
        }

        public bool Stop
        {
            // Stop is the inverse of isListening; setting it true makes the listening loop end
            // after its current pass.
            get { return !isListening; }
            set
            {
                isListening = !value;
            }
        }

        public IAnalysisData AnalysisHandler
        {

            get
            {
                return this.analysisHandler;
            }
            set
            {
                this.analysisHandler = value;
                // Only the first assigned handler's method is bound. Later assignments update
                // analysisHandler but not the delegate.
                if (analysis == null)
                {
                    analysis = new AnalysisData(value.AnalySisData);
                }
            }
        }


        public void ConnectToServer()
        {
            try
            {
                tcpClient = new TcpClient(connecttype);
                tcpClient.Connect(endPoint);
                NetStream = tcpClient.GetStream();

                // isListening must be true before the thread starts, or Listening would exit at
                // once.
                this.isListening = true;
                ListenThread = new Thread(new ThreadStart(Listening));
                ListenThread.Start();
                IsConnectionSuccessful = true;
                NetService.tools.DebugLog("Connect Server Successed!");
                // Success is reported to NetMgr only after the listening thread is running.
                MyGirl.netMgr.ConnectSuccess();
            }
            catch (Exception er)
            {
                IsConnectionSuccessful = false;
                // NetMgr.Run matches the plain socket error text, without the address this runtime adds to it.
                NetService.SocketError = er is SocketException se ? new SocketException((int)se.SocketErrorCode).Message : er.Message;
                NetService.tools.DebugLog("与服务器连接失败，原因:"+er.Message);
            }
          
      
        }

        public void DownConnect()
        {
            if (tcpClient != null)
            {
                // The stream and client are closed before Join, so a Read blocked on the listening
                // thread is ended by the close.
                if (NetStream != null)
                    NetStream.Close();
                if (tcpClient != null)
                    tcpClient.Close();
                if (this.ListenThread != null)
                    this.ListenThread.Join();
            }

        }
        
        /// <summary>
        /// 监听数据返回
        /// </summary>
        private void Listening()
        {
            while (isListening)
            {
                try
                {
                    ReceiveData(NetStream,512);
                    // Skips packet slicing when the read just saw the server close, so no data is
                    // delivered after Stop.
                    if (isListening)
                    {
                        GetBytePackage(receiveBufferPool);

                    }
                }
                catch (Exception er)
                {
                    NetService.tools.DebugLog("Socket receive data failure, Reason:" + er.Message);
                    if (isListening)
                    {
                        // Errors after Stop are logged but not recorded; only the message "Read
                        // failure" ends the loop, and any other error lets it read again.
                        NetService.SocketError = er.Message;
                        if (er.Message == "Read failure")
                        {
                            //网络闪断
                            Stop = true;
                        }
                    }
                    
                }
            }
        }

        public void Send(Byte[] data)
        {
            try
            {
                // Writes the whole array and flushes; a failure is recorded in SocketError and not
                // rethrown.
                NetStream.Write(data, 0, data.Length);
                NetStream.Flush();
            }
            catch (Exception er)
            {
               NetService.SocketError =er.Message;
               NetService.tools.DebugLog("发送数据发生异常" + er.Message);
            }
        }

     
        /// <summary>
        /// 按照包长度截取buffer
        /// </summary>
        /// <param name="bufferPool"></param>
        public  void GetBytePackage(ReceiveBuffer bufferPool)
        {
            while (bufferPool.GetLength() >= 2)
            {
                // The prefix counts itself: 0x00 0x06 followed by four payload bytes is one 6-byte
                // packet, prefix included, passed whole to the handler.
                int length = bufferPool.ReadShort();

                // A length below 2, including a negative one, cannot frame a packet, so all
                // buffered bytes are discarded and slicing stops until more data arrives.
                if (length < 2)
                {
                    NetService.tools.DebugLog("Socket receive invalid package length:" + length);
                    Byte[] discard = new Byte[bufferPool.GetLength()];
                    bufferPool.RemoveBytes(discard, discard.Length);
                    return;
                }
                
                // A packet not yet fully received stays buffered for the next read.
                if (length > bufferPool.GetLength())
                    return;

                Byte[] bytes = new Byte[length];
                bufferPool.RemoveBytes(bytes, length);
                // Runs on the listening thread; the loop continues, so several packets from one
                // read are all delivered.
                analysis(bytes);
            }
        }
 
        /// <summary>
        /// 相应数据返回
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="BufferSize"></param>
        public void ReceiveData(NetworkStream stream,int BufferSize)
        {
            if (stream.CanRead)
            {
                // Keeps reading while the stream reports more data waiting, so one call drains
                // what has already arrived.
                do
                {
                    Byte[] bytes = new Byte[BufferSize];
                    // Each pass reads into a fresh array of BufferSize bytes and copies only the
                    // bytes actually read into the receive buffer.
                    int length = stream.Read(bytes, 0, BufferSize);
                    if (length > 0)
                    {
                        this.receiveBufferPool.Write(bytes, length);
                    }
                    else
                    {
                        // The server closed the connection: it is reported as the dropped link that
                        // NetMgr.Run handles.
                        if (isListening)
                            NetService.SocketError = "Read failure";
                        Stop = true;
                        break;
                    }
                }
                while (stream.DataAvailable);
            }

        }
        

    }
    
}

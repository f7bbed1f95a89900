///------------------------
/// 所属项目：基础模块
/// 模块名称：TcpTunnel.cs - TCP服务器隧道控制
/// 创建时间：2014/04/10
///------------------------
using Obledex.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// 服务器隧道控制
    /// 隧道由 TCP Server 类创建;通过隧道可以和客户端进行数据收发
    /// </summary>
    public class TcpTunnel : ConnectorBase, IConnector, IDisposable
    {
        #region 构造函数

        /// <summary>
        /// 实例化隧道
        /// </summary>
        /// <param name="server">包含此隧道的 TCP 服务器</param>
        /// <param name="socket">传入服务器的Socket</param>
        public TcpTunnel(TcpServer server, Socket socket, int receiveTimeout = 0, int sendTimeout = 0)
        {
            this.server = server;
            this.socket = socket;
            remoteEP = (IPEndPoint)socket.RemoteEndPoint;
            localEP = (IPEndPoint)socket.LocalEndPoint;

            networkStream = new NetworkStream(this.socket);

            // Timeouts are applied to the socket only while it is connected. They are also stored
            // so Open can apply them to a new socket.
            if (socket.Connected)
            {
                socket.SendTimeout = sendTimeout;
                socket.ReceiveTimeout = receiveTimeout;
            }
            this.sendTimeout = sendTimeout;
            this.receiveTimeout = receiveTimeout;

            // Both timestamps start at creation time, so a tunnel that has never exchanged data
            // shows its connect time.
            sendLastestTime = reciveLastestTime = DateTime.Now;

            //新建连接
            OnOpen(this, null);

            //检测该连接是否有数据
            AutoReceiveStart();

            Name = remoteEP.ToString();
        }

        #endregion 构造函数

        #region 内存定义

        /// <summary>
        /// TCP隧道的类型
        /// </summary>
        public const string TYPE = "TCP-Server";
        /// <summary>
        /// 包含此隧道的 TCP服务器
        /// </summary>
        TcpServer server;

        /// <summary>
        /// TCP隧道的接受数据的接口
        /// </summary>
        Socket socket;

        #region 网络参数定义
        /// <summary>
        /// 传送超时时间
        /// </summary>
        int sendTimeout = 0;
        /// <summary>
        /// 接收超时时间
        /// </summary>
        int receiveTimeout = 0;
        #endregion 网络参数定义

        /// <summary>
        /// 在客户端和服务器之间提供发送，接收数据的网络数据流
        /// </summary>
        NetworkStream networkStream;

        /// <summary>
        /// 自动接收线程
        /// </summary>
        private Thread thrAutoReciveThread;

        /// <summary>
        /// 发送数据的编码方式
        /// </summary>
        Encoding encoding = Encoding.ASCII;

        /// <summary>
        /// 最后一次发送数据的时间
        /// </summary>
        DateTime sendLastestTime;

        /// <summary>
        /// 最后一次接收到数据的时间
        /// </summary>
        DateTime reciveLastestTime;

        /// <summary>
        /// 获取本地连接节点说明
        /// </summary>
        public readonly IPEndPoint localEP;

        /// <summary>
        /// 获取远程连接节点说明
        /// </summary>
        public readonly IPEndPoint remoteEP;


        /// <summary>
        /// 接收循环开关
        /// </summary>
        private bool loopReceiveFlag = false;

        #endregion 内存定义

        #region 属性访问器

        /// <summary>
        /// 获取所有的连接
        /// </summary>
        public new static IList<ConnectorBase> Connectors
        {
            get
            {
                List<ConnectorBase> conns = new List<ConnectorBase>();
                // Returns a read-only snapshot containing only tunnels.
                foreach (var item in ConnectorBase.Connectors)
                    if (item is TcpTunnel)
                        conns.Add(item);

                return conns.AsReadOnly();
            }
        }

        /// <summary>
        /// 作为服务器使用的端口
        /// </summary>
        public override string Description { get { return remoteEP.ToString(); } }

        /// <summary>
        /// 获取接收数据队列数
        /// </summary>
        public int ReceiveDataCount { get { return receiveQueueData.Count; } }

        /// <summary>
        /// 编码方式
        /// </summary>
        public Encoding EncodingType { get { return encoding; } set { encoding = value; } }

        /// <summary>
        /// 传送超时时间
        /// </summary>
        public int SendTimeout
        {
            get { if (socket != null && socket.Connected) return socket.SendTimeout; else return -1; }
            set { if (socket != null && socket.Connected) socket.SendTimeout = value; sendTimeout = value; }
        }

        /// <summary>
        /// 接收超时时间
        /// </summary>
        public int ReceiveTimeout
        {
            get { if (socket != null && socket.Connected) return socket.ReceiveTimeout; else return -1; }
            set { if (socket != null && socket.Connected) socket.ReceiveTimeout = value; receiveTimeout = value; }
        }

        /// <summary>
        /// 获取隧道类型
        /// </summary>
        public override string Type { get { return TYPE; } }

        /// <summary>
        /// 检查探头是否处于连接状况
        /// </summary>
        public override bool IsConnected
        {
            get { if (socket != null) return socket.Connected; else return false; }
        }

        /// <summary>
        /// 最后一次发送数据的时间
        /// </summary>
        public DateTime SendLastestTime { get { return sendLastestTime; } }

        /// <summary>
        /// 最后一次接收到数据的时间
        /// </summary>
        public DateTime ReciveLastestTime { get { return reciveLastestTime; } }

        #endregion 属性访问器

        #region 标准方法

        /// <summary>
        /// 释放对象，断开连接
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (networkStream != null)
                {
                    networkStream.Close();
                    networkStream = null;
                }
                // The socket is closed only if it still reports connected. A socket that has
                // already dropped is left as it is.
                if (socket != null && socket.Connected)
                {
                    socket.Close();
                    socket = null;
                }

                // Removal from the server's list is what ScanTunnelLoop relies on when it steps
                // its index back.
                if (server != null)
                    lock (server.tcpTunnels) server.tcpTunnels.Remove(this);


                base.Dispose();

                receiveQueueData.Clear();

                if (thrAutoReciveThread != null)
                {
                    if (thrAutoReciveThread.IsAlive && loopReceiveFlag)
                    {
                        // Abort happens only while loopReceiveFlag is still set. The receive
                        // thread clears the flag before it calls Dispose itself, so it is never
                        // aborted from its own call. A thread that ends by itself on the closed
                        // socket is let end: Mono stops the whole runtime when a thread is
                        // aborted while it ends.
                        if (thrAutoReciveThread == Thread.CurrentThread || !thrAutoReciveThread.Join(1000)) thrAutoReciveThread.Abort();
                    }
                }

            }
            catch { }

        }

        /// <summary>
        /// 创建连接
        /// </summary>
        public override void Open()
        {
            try
            {
                lock (this)
                {
                    if (socket != null)
                    {
                        if (socket.Connected) return;

                        try
                        {
                            socket.Connect(remoteEP);
                        }
                        catch (System.Exception) { socket = null; }
                    }


                    if (socket == null)
                    {
                        socket = new Socket(remoteEP.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                        socket.SendTimeout = sendTimeout;
                        socket.ReceiveTimeout = receiveTimeout;

                        // Reconnects to the remote client's endpoint. On any failure the tunnel is
                        // disposed, yet OnOpen below is still raised.
                        socket.Connect(remoteEP);
                    }

                }
            }
            catch(System.Exception)
            {
                Dispose();
            }
            OnOpen(this, null);
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public override void Close()
        {
            lock (this)
            {
                if (socket != null)
                {
                    try
                    {
                        socket.Disconnect(false);
                        socket.Close();
                        // When a socket was closed, OnClosed is raised here and again after the
                        // lock, so handlers must tolerate repeats.
                        OnClosed(this, null);
                        socket = null;
                    }
                    catch
                    {

                    }
                }
            }

            OnClosed(this, null);
        }

        /// <summary>
        /// 清除接收缓冲区
        /// </summary>
        public void ClearBuffer()
        {
            receiveQueueData.Clear();
            // NetworkStream.Flush has no effect. Bytes still waiting in the socket are not
            // discarded; only queued chunks are.
            networkStream.Flush();
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="buffer">读取到的字节数</param>
        /// <param name="offset">读取的数据偏移量</param>
        /// <returns>返回实际读取的字节数</returns>
        public int Receive(out byte[] buffer, int offset)
        {
            buffer = Receive();
            // An empty queue yields an empty array here instead of null.
            if (buffer == null) buffer = new byte[0];

            // Returns the total length including the offset, unlike TcpClientConnector, which
            // returns only the bytes read. For example, offset 3 and a 5-byte chunk give an 8-byte
            // array and a return of 8.
            if (offset == 0) return buffer.Length;

            byte[] bufs = new byte[buffer.Length + offset];
            Array.Copy(buffer, 0, bufs, offset, buffer.Length);
            buffer = bufs;

            return buffer.Length;
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <returns>返回读取的非空字节</returns>
        public byte[] Receive()
        {
            byte[] buffer = null;

            lock (this)
            {
                if (receiveQueueData.Count > 0) buffer = receiveQueueData.Dequeue();
            }

            // Raised even when the queue is empty, in which case handlers receive null.
            OnDataReceived(this, buffer);

            return buffer;
        }

        /// <summary>
        /// 按指定的字符编码，发送数据
        /// </summary>
        /// <param name="data">发送的消息体</param>
        public void Send(byte[] data) { Send(data, data.Length, 0); }

        /// <summary>
        /// 用于发送的 Byte 数组
        /// </summary>
        /// <param name="byteData">要发送的数据</param>
        /// <param name="length">要读取的长度</param>
        /// <param name="offset">数据偏移量</param>
        public void Send(byte[] byteData, int length, int offset = 0)
        {
            // A zero length returns early so that it is not treated as a failed send below.
            if (length == 0) return;

            if (socket.Connected)
            {
                int sendLength = 0;
                // Any offset below 1, including a negative one, sends from index 0.
                if (offset < 1)
                {
                    try
                    {
                    sendLength = socket.Send(byteData, length, SocketFlags.None);
                    }
                    catch (System.Exception)
                    {
                        // When the send throws, the tunnel is disposed and sendLength stays 0.
                        // Execution then still reaches the Close-and-throw below.
                        Dispose();
                    }
                    OnDataSend(this, byteData);
                }
                else
                {
                    byte[] buf = new byte[length];
                    Array.Copy(byteData, offset, buf, 0, length);
                    sendLength = socket.Send(buf, length, SocketFlags.None);
                    OnDataSend(this, buf);
                }

                // Zero bytes sent closes the tunnel and throws. A tunnel that is not connected is
                // closed without an exception.
                if (sendLength < 1)
                {
                    Close();
                    throw new System.Exception("TCP-Server send byte data fault.");  
                }

                sendLastestTime = DateTime.Now;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 建立自动接收数据
        /// </summary>
        public void AutoReceiveStart()
        {
            try
            {
                //创建接收数据线程
                if (thrAutoReciveThread == null || (!thrAutoReciveThread.IsAlive))
                {
                    thrAutoReciveThread = new Thread(new ThreadStart(ReceiveDataThread));
                    thrAutoReciveThread.Name = "Serive Receive from : " + remoteEP.ToString();
                    thrAutoReciveThread.Start();
                }
            }
            catch (System.Exception ex) { ErrorProcessor.Record(ex); }
        }

        /// <summary>
        /// 接收数据线程
        /// </summary>
        private void ReceiveDataThread()
        {
            loopReceiveFlag = true;
            while (loopReceiveFlag)
            {
                try
                {
                    if (socket != null && socket.Connected)
                    {
                        int bytebufferSize = socket.ReceiveBufferSize;
                        byte[] bytebuffer = new byte[bytebufferSize];

                        if (networkStream != null)
                        {
                            // Read blocks until data arrives. A return of zero means the client
                            // closed the connection, which ends the loop and disposes the tunnel.
                            int receiveSize = networkStream.Read(bytebuffer, 0, bytebufferSize);

                            if (receiveSize > 0)
                            {
                                byte[] byteArray = new byte[receiveSize];
                                Array.Copy(bytebuffer, byteArray, receiveSize);

                                // The chunk is queued before OnDataReceiving is raised, and that
                                // event runs on this receive thread.
                                lock (this) receiveQueueData.Enqueue(byteArray);
                                reciveLastestTime = DateTime.Now;

                                this.OnDataReceiving(this, byteArray);

                                // Once the queue exceeds maxReceiveBuffer, the oldest chunk is
                                // dropped, so a slow reader loses the earliest data first.
                                lock (this)
                                    if (receiveQueueData.Count > maxReceiveBuffer)
                                        receiveQueueData.Dequeue();
                            }
                            else
                            {
                                loopReceiveFlag = false;
                                Dispose();
                            }

                        }
                    }
                    else
                    {//如果连接断开，则停止循环
                        loopReceiveFlag = false;
                    }
                }
                catch (System.Exception ex) { ErrorProcessor.Record(ex); }
            }

        }

        /// <summary>
        /// 停止自动接收数据
        /// </summary>
        public void AutoReceiveStop()
        {
            // Only clears the flag. The thread exits after its current blocking Read returns.
            loopReceiveFlag = false;
        }

        #endregion 标准方法
    }
}

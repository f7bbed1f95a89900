///------------------------
/// 所属项目：基础模块
/// 模块名称：TcpClientConnector.cs - TCP客户端连接器
/// 创建时间：2014/04/09
///------------------------
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Obledex;
using Obledex.Interface;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// TCP客户端的连接器
    /// </summary>
    public class TcpClientConnector : ConnectorBase, IConnector
    {
        #region 构造函数

        /// <summary>
        /// TCP-C客户端连接控制
        /// </summary>
        /// <param name="ip">远程服务器地址</param>
        /// <param name="port">远程服务器端口</param>
        /// <param name="name">客户端服务名称</param>
        public TcpClientConnector(string ip, int port, string name = "")
        {
            // Only a literal IP address is accepted here; IPAddress.Parse does not resolve host
            // names. Open later replaces this endpoint with the one the socket actually connected
            // to.
            remoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
            Name = name;
        }

        #endregion 构造函数
        #region 内部变量定义

        /// <summary>
        /// 连接的类型
        /// </summary>
        public const string TYPE = "TCP-Client";

        /// <summary>
        /// 在客户端和服务器之间提供发送，接收数据的网络数据流
        /// </summary>
        NetworkStream networkStream; //在客户端和服务器之间提供发送，接收数据的网络数据流

        /// <summary>
        /// 提供 TCP/IP 服务的客户端连接
        /// </summary>
        TcpClient tcpClient;

        /// <summary>
        /// 本地连接节点说明
        /// </summary>
        IPEndPoint localEndPoint;

        /// <summary>
        /// 远程连接节点说明
        /// </summary>
        internal IPEndPoint remoteEndPoint;

        /// <summary>
        /// 读取缓冲区
        /// </summary>
        byte[] byteReadBuffers;

        #endregion 内部变量定义
        #region 属性访问器

        /// <summary>
        /// 获取所有的连接
        /// </summary>
        public new static System.Collections.Generic.IList<ConnectorBase> Connectors
        {
            get
            {
                System.Collections.Generic.List<ConnectorBase> conns = new System.Collections.Generic.List<ConnectorBase>();

                // Returns a read-only snapshot filtered to this type. Connectors added later do
                // not appear in it.
                foreach (var item in ConnectorBase.Connectors)
                    if (item is TcpClientConnector)
                        conns.Add(item);

                return conns.AsReadOnly();
            }
        }

        /// <summary>
        /// 连接参数
        /// </summary>
        public override string Description { get { return string.Format("{0}:{1}", RemoteIP, RemotePort); } }

        /// <summary>
        /// 客户端类型
        /// </summary>
        public override string Type { get { return TYPE; } }

        /// <summary>
        /// 远程服务器IP地址
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public string RemoteIP { get { return remoteEndPoint.Address.ToString(); } }

        /// <summary>
        /// 远程服务器端口
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public int RemotePort { get { return remoteEndPoint.Port; } }

        /// <summary>
        /// 获取连接过程中使用的本地IP地址
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public string LocalIP
        {
            get { return localEndPoint == null ? "" : localEndPoint.Address.ToString(); }
        }

        /// <summary>
        /// 连接过程中使用的本地前端
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public int LocalPort { get { return localEndPoint == null ? 0 : localEndPoint.Port; } }

        /// <summary>
        /// 获取基础 Socket 是否已连接到远程主机
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public override bool IsConnected
        {
            get
            {
                try
                {
                    if (tcpClient != null && tcpClient.Client != null && tcpClient.Client.Connected)
                    {
                        // Poll with a zero timeout returns true when data is waiting or when the
                        // peer has closed. Peeking one byte tells the two apart without consuming
                        // it: zero bytes means the remote side closed.
                        if (tcpClient.Client.Poll(0, SelectMode.SelectRead))
                        {
                            byte[] buff = new byte[1];
                            if (tcpClient.Client.Receive(buff, SocketFlags.Peek) == 0)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    // Any socket error, including one on a disposed client, is reported as
                    // disconnected rather than thrown.
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取或设置读取数据超时时间
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public int ReadTimeout
        {
            get
            {
                return networkStream == null ? -1 : networkStream.ReadTimeout; 

            }
            set 
            {
                // Only valid after Open, because the stream does not exist before that. The getter
                // reports -1 in that case.
                networkStream.ReadTimeout = value; 
            }
        }

        /// <summary>
        /// 获取或设置发送数据超时时间
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public int WriteTimeout
        {
            get
            {
                return networkStream == null ? -1 : networkStream.WriteTimeout; 

            }
            set 
            {
                networkStream.WriteTimeout = value; 
            }
        }

        /// <summary>
        /// 接收数据时的数据容器大小
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public int ReceiveBufferSize
        {
            get
            {
                return tcpClient == null ? -1 : tcpClient.ReceiveBufferSize; 

            }
            set 
            {
                // Requires a TcpClient, so set it only after Open. Raising it above the size used
                // at Open makes Receive read past the buffer length.
                tcpClient.ReceiveBufferSize = value; 
            }
        }

        /// <summary>
        /// 发送数据时的数据容器大小
        /// </summary>
        [System.ComponentModel.Category("TCP-Client")]
        public int SendBufferSize
        {
            get
            {
                return tcpClient == null ? -1 : tcpClient.SendBufferSize; 

            }
            set 
            {
                tcpClient.SendBufferSize = value; 
            }
        }

        #endregion 属性访问器

        #region 方法
        public class TcpClientWithTimeout
        {
            string hostname;
            int port;
            int timeout_milliseconds;
            TcpClient tcpClient;

            bool connected;
            Exception exception;

            public TcpClientWithTimeout(string hostname, int port, int timeout_milliseconds)
            {
                this.hostname = hostname;
                this.port = port;
                this.timeout_milliseconds = timeout_milliseconds;
            }

            public TcpClient Connect()
            {
                connected = false;
                exception = null;

                // kick off the thread that tries to connect
                Thread thread = new Thread(new ThreadStart(BeginConnect));
                thread.IsBackground = true;    // So that it will die if we timeout
                thread.Start();

                // The wait lasts at most the timeout. The worker sets connected or exception, and
                // both flags are read only after Join returns or times out.
                thread.Join(timeout_milliseconds);
                // A worker that set its flag is done or ending, so it is joined: Mono stops the
                // whole runtime when a thread is aborted while it ends.
                if (connected)
                {
                    thread.Join();
                    return tcpClient;
                }
                if (exception != null)
                {
                    thread.Join();
                    throw exception;
                }
                else
                {
                    thread.Abort();
                    // Neither flag was set within the timeout. A TcpClient that the worker creates
                    // later is never returned to the caller.
                    string message = String.Format("TcpClient connection to {0}:{1} timed out",
                        hostname, port);
                    throw new TimeoutException(message);
                }
            }

            protected void BeginConnect()
            {
                try
                {
                    // This constructor resolves the host name and connects synchronously, which is
                    // why it runs on its own background thread.
                    tcpClient = new TcpClient(hostname, port);
                    connected = true;
                }
                catch (Exception e)
                {
                    ErrorProcessor.Record(e);
                    exception = e;
                }
            }
        }

        #endregion 方法
        #region 标准方法

        /// <summary>
        /// TCP建立客户端连接
        /// </summary>
        public override void Open()
        {
            lock (this)
            {
                // An already connected client is reused. The endpoints, stream, timeouts and read
                // buffer below are still refreshed on every Open.
                if (tcpClient == null || !tcpClient.Connected)
                {
                    // The connect attempt is limited to 2000 ms and fails with a TimeoutException
                    // after that.
                    tcpClient = new TcpClientWithTimeout(RemoteIP, RemotePort, 2000).Connect();
                }

                localEndPoint = (IPEndPoint)tcpClient.Client.LocalEndPoint;
                remoteEndPoint = (IPEndPoint)tcpClient.Client.RemoteEndPoint;

                //在客户端和服务器之间提供发送，接收数据的网络数据流
				networkStream = tcpClient.GetStream();
                networkStream.ReadTimeout = 1000;
                networkStream.WriteTimeout = 500;

                // The read buffer is sized once, here. Any later size passed to Receive must not
                // exceed this length, or Read throws.
                byteReadBuffers = new byte[tcpClient.ReceiveBufferSize];

                // Discards whatever the server sent before Open returns, so the first Receive sees
                // only new data. Each discarded chunk still raises OnDataReceived.
                ClearBuffer();
            }

            // Raised after the lock is released, so handlers run without holding this connector's
            // lock.
            OnOpen(this, null);
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public override void Close()
        {
            lock (this)
            {
                //提供 TCP/IP 服务的客户端连接
                if (tcpClient != null) tcpClient.Close();

                //在客户端和服务器之间提供发送，接收数据的网络数据流
                if (networkStream != null) networkStream.Close();
            }

            OnClosed(this, null);
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="buffer">需要发送的字节数据</param>
        /// <param name="size">需要发送的字节数</param>
        /// <param name="offset">偏移量</param>
        public void Send(byte[] buffer, int size, int offset = 0)
        {
            lock (this)
            {
                // The parameters come in (size, offset) order but Write takes (offset, size).
                // OnDataSend receives the whole buffer, not just the sent slice.
                networkStream.Write(buffer, offset, size);
                this.OnDataSend(this, buffer);
            }
        }

        /// <summary>
        /// 按指定的字符编码，发送数据
        /// </summary>
        /// <param name="data">发送的消息体</param>
        public void Send(byte[] data) { Send(data, data.Length, 0); }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <returns>返回读取的非空字节</returns>
        public byte[] Receive()
        {
            byte[] buffer;

            lock (this)
            {
                // Requests up to the client's current ReceiveBufferSize. A result of zero becomes
                // an empty array, never null.
                int readedSize = Receive(out buffer, 0, tcpClient.ReceiveBufferSize);

                if (!(readedSize > 0)) return new byte[0];
            }

            return buffer;
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="buffer">读取到的字节数</param>
        /// <param name="size">缓存最大尺寸</param>
        /// <returns>返回实际读取的字节数</returns>
        public int Receive(out byte[] buffer, int offset, int size)
        {
            int readedSize = 0;

            lock (this)
            {
                // Reads only when data is already waiting, so this call never blocks. With nothing
                // pending, ReadTimeout has no effect and zero is returned.
                if (networkStream.DataAvailable)
                {
                    readedSize = networkStream.Read(byteReadBuffers, 0, Math.Min(size, byteReadBuffers.Length));
                }

                // The result keeps offset leading zero bytes ahead of the data. For example,
                // offset 4 and 10 bytes read give a 14-byte array with the data at indexes 4 to
                // 13. The return value is 10, not 14.
                buffer = new byte[offset + readedSize];

                if (readedSize > 0)
                {
                    Array.Copy(byteReadBuffers, 0, buffer, offset, readedSize);
                }
            }

            if (readedSize > 0)
                this.OnDataReceived(this, buffer);

            return readedSize;
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="buffer">读取到的字节数</param>
        /// <param name="offset">读取的数据偏移量</param>
        /// <returns>返回实际读取的字节数</returns>
        public int Receive(out byte[] buffer, int offset) { return Receive(out buffer, offset, tcpClient.Client.ReceiveBufferSize); }

        /// <summary>
        /// 清除接收缓冲区
        /// </summary>
        public void ClearBuffer()
        {
            lock (this)
            {
                // A receive buffer size of zero skips draining entirely.
                if (tcpClient.ReceiveBufferSize == 0) return;

                try
                {
                    networkStream.Flush();
                    // Drains until a read finds nothing waiting. Sleep(0) yields the thread
                    // between reads.
                    while (Receive().Length != 0) { Thread.Sleep(0); }
                }
                catch (Exception ex)
                {
                    ErrorProcessor.Record(ex);
                }
            }
        }

        #endregion 标准方法
    }
}

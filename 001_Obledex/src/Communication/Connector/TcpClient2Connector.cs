using System;
using System.Net;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Delta.Threading;
using System.Net.Sockets;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// TCP Client 通訊連線管理(支援網路通訊功能)
    /// </summary>
    public class TcpClient2Connector : ConnectorBase, Obledex.Interface.IConnector
    {
        #region 型別
        /// <summary>
        /// 在指定的逾時時間內進行連線，超過則拋出 Exception
        /// </summary>
        public class TcpClientWithTimeout
        {
            /// <summary>
            /// 帶有連接逾時的 TCP Client Connector 類別
            /// </summary>
            /// <param name="hostname"></param>
            /// <param name="port"></param>
            /// <param name="timeout_milliseconds">單位：毫秒</param>
            public TcpClientWithTimeout(string hostname, int port, int timeout_milliseconds)
            {
                this.hostname = hostname;
                this.port = port;
                this.timeout_milliseconds = timeout_milliseconds;
            }

            /// <summary>
            /// 進行 Connect
            /// </summary>
            /// <returns></returns>
            public TcpClient Connect()
            {
                // Resetting both flags keeps a reused instance from reporting the previous
                // attempt's outcome.
                connected = false;
                exception = null;
                // The TcpClient(host, port) constructor blocks until it connects or fails, so it
                // runs on its own thread, and the caller waits only as long as the timeout.
                Thread thread = new Thread(new ThreadStart(BeginConnect));
                // As a background thread, a hung connect attempt does not keep the process alive.
                thread.IsBackground = true;
                thread.Start();
                // Join returns when the worker ends or after timeout_milliseconds, whichever comes
                // first. For example, 2000 means at most 2 seconds.
                thread.Join(timeout_milliseconds);
                if (connected)
                {
                    // On success the worker is done or ending, so it is joined: Mono stops the
                    // whole runtime when a thread is aborted while it ends.
                    thread.Join();
                    return tcpClient;
                }
                else
                {
                    if (exception != null)
                    {
                        thread.Join();
                        // The worker's own exception, already recorded there, is rethrown on the
                        // caller's thread.
                        throw exception;
                    }
                    else
                    {
                        thread.Abort();
                        string message = string.Format("TcpClient connection to {0}:{1} timed out", hostname, port);
                        // If neither flag is set within the timeout, the pending attempt is
                        // aborted and a TimeoutException naming host:port is thrown.
                        throw new System.TimeoutException(message);
                    }
                }
            }




            #region 欄位
            private string hostname;
            private int port;
            private int timeout_milliseconds;
            private TcpClient tcpClient;
            private bool connected;
            private Exception exception;
            #endregion


            /// <summary>
            /// 開始連線
            /// </summary>
            protected void BeginConnect()
            {
                try
                {
                    tcpClient = new TcpClient(hostname, port);
                    connected = true;
                }
                catch (Exception ex)
                {
                    ErrorProcessor.Record(ex);

                    exception = ex;
                }
            }




        }
        #endregion   //型別


        #region 欄位
        private TcpClient tcpClient;
        private NetworkStream networkStream;
        private IPEndPoint localEndPoint;
        internal IPEndPoint remoteEndPoint;
        private byte[] byteReadBuffers;
        private Thread thrReceiveLoop;
        #endregion


        #region 屬性

        public const string TYPE = "TCP-Client";
        ///<summary>取得所有 TCP Client 通訊連接埠</summary>
        public static IList<ConnectorBase> Connectors
        {
            get
            {
                List<ConnectorBase> lst = new List<ConnectorBase>();
                foreach (ConnectorBase conn in ConnectorBase.Connectors)
                    if (conn is TcpClient2Connector) lst.Add(conn);
                // This returns a read-only snapshot. Connectors registered later do not appear in
                // it.
                return lst.AsReadOnly();
            }
        }

        ///<summary>取得通訊連接埠的詳細描述</summary>
        public override string Description
        {
            get { return RemoteIP + ":" + RemotePort; }
        }

        ///<summary>取得通訊連接埠類型名稱</summary>
        public override string Type
        {
            get { return TYPE; }
        }

        #region 遠程通訊設備TCP端口設置

        ///<summary>IP</summary>
        [System.ComponentModel.Category(TYPE)]
        public string RemoteIP
        {
            // remoteEndPoint is set in the constructor, so this is available before Open.
            get { return remoteEndPoint.Address.ToString(); }
        }

        ///<summary>TCP端口</summary>
        [System.ComponentModel.Category(TYPE)]
        public int RemotePort
        {
            get { return remoteEndPoint.Port; }
        }


        ///<summary>IP</summary>
        [System.ComponentModel.Category(TYPE)]
        public string LocalIP
        {
            // The local endpoint is known only after Open. Before that, "" and port 0 are
            // returned.
            get { return (localEndPoint != null ? localEndPoint.Address.ToString() : ""); }
        }

        ///<summary>TCP端口</summary>
        [System.ComponentModel.Category(TYPE)]
        public int LocalPort
        {
            get { return (localEndPoint != null ? localEndPoint.Port : 0); }
        }

        #endregion



        #region 連接狀態
        ///<summary>取得連接狀態</summary>
        public override bool IsConnected
        {
            get
            {
                try
                {
                    // see if the Socket received a FIN from
                    // the lower level (and is expecting us to send
                    // a FIN as well). If so, we count the socket
                    // as closed.
                    // Note this method should be extremely fast
                    // since the Socket class conn"cts directly to  
                    // Win Sock (no RPC) to retrieve this information.
                    if ((tcpClient != null) && (tcpClient.Client != null) && tcpClient.Client.Connected)
                    {
                        // Poll(0, SelectRead) is true when data is waiting or the peer has closed.
                        // A Peek that returns 0 bytes means a graceful close, and Peek leaves any
                        // waiting data unread.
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
                    // Any socket error, including a reset or a disposed socket, counts as
                    // disconnected.
                    return false;
                }
            }
        }
        #endregion



        #region 逾時/緩衝區大小設置
        ///<summary>讀取逾時時間</summary>
        [System.ComponentModel.Category(TYPE)]
        public int ReadTimeout
        {
            // This reads -1 before Open. The setter needs the stream, so setting it before Open
            // throws.
            get { return networkStream != null ? networkStream.ReadTimeout : -1; }
            set { networkStream.ReadTimeout = value; }
        }

        ///<summary>寫入逾時時間</summary>
        [System.ComponentModel.Category(TYPE)]
        public int WriteTimeout
        {
            get { return networkStream != null ? networkStream.WriteTimeout : -1; }
            set { networkStream.WriteTimeout = value; }
        }

        ///<summary>接收緩衝區大小</summary>
        [System.ComponentModel.Category(TYPE)]
        public int ReceiveBufferSize
        {
            get { return tcpClient != null ? tcpClient.ReceiveBufferSize : -1; }
            set { tcpClient.ReceiveBufferSize = value; }
        }

        ///<summary>發送緩衝區大小</summary>
        [System.ComponentModel.Category(TYPE)]
        public int SendBufferSize
        {
            get { return tcpClient != null ? tcpClient.SendBufferSize : -1; }
            set { tcpClient.SendBufferSize = value; }
        }

        #endregion


        #region 遠程通訊連接埠人機介面

        ///<summary>取得通訊連接埠設定視窗</summary>
        public override Form SetupForm
        {
            get
            {
                // A disposed window is replaced, so the setup form can be shown again after the
                // user closes it.
                if ((frmSetupWindow == null) || frmSetupWindow.IsDisposed)
                    frmSetupWindow = new TcpClientSetupWindow(this);

                return frmSetupWindow;
            }
        }
        #endregion

        #endregion





        #region 生命週期

        /// <summary>
        /// 初始化 TCP Client 通訊端
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public TcpClient2Connector(string ip, int port,string name="")
        {
            // IPAddress.Parse accepts only a literal address, not a host name. A port outside
            // 0–65535 throws.
            remoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
            this.Name = name;
        }

        /// <summary>
        /// 開啟連線（最多等待 2 秒）並啟動接收迴圈
        /// </summary>
        public override void Open()
        {
            lock (this)
            {
                // A still-connected client is reused. Otherwise the connect waits at most 2000 ms,
                // and a timeout or failure propagates out of Open before OnOpen is raised.
                bool loopRunning = (tcpClient != null) && tcpClient.Connected && (thrReceiveLoop != null) && thrReceiveLoop.IsAlive;
                if ((tcpClient == null) || !tcpClient.Connected)
                {
                    tcpClient = new TcpClientWithTimeout(RemoteIP, RemotePort, 2000).Connect();
                }

                localEndPoint = (IPEndPoint)tcpClient.Client.LocalEndPoint;
                // The endpoints are replaced with the ones the socket actually uses.
                remoteEndPoint = (IPEndPoint)tcpClient.Client.RemoteEndPoint;

                networkStream = tcpClient.GetStream();
                // ReceiveLoop reads at most this array's length into it, so a running loop keeps
                // the array it already uses.
                if (!loopRunning) byteReadBuffers = new byte[tcpClient.ReceiveBufferSize];
                // Any chunks still queued are discarded before the loop starts. Each discarded
                // chunk still raises DataReceived through Receive.
                ClearBuffer();

                // Only writes get a timeout (500 ms). Reads keep the stream's default, so
                // ReceiveLoop waits in Read until data arrives or the stream closes.
                networkStream.WriteTimeout = 500;

                // The loop starts only after the stream and buffer exist, because it runs only
                // while networkStream is not null.
                if (!loopRunning) thrReceiveLoop = ThreadHelper.Start(new ThreadStart(ReceiveLoop));
            }

            // Events are raised outside the lock, so handlers can call back into this connector.
            OnOpen(this, null);
        }

        ///<summary>關閉通訊連接埠（如果串列埠沒打開，則可以直接刪除該物件）</summary>
        ///<remarks>
        ///關閉後，不能進行發送或接收動作。
        ///</remarks>
        public override void Close()
        {
            lock (this)
            {
                if (tcpClient != null)
                {
                    tcpClient.Close();
                    tcpClient = null;
                }

                if (networkStream != null)
                {
                    networkStream.Close();
                    // Clearing networkStream ends ReceiveLoop's while condition.
                    networkStream = null;
                }
            }

            OnClosed(this, null);

            // This stops a receive thread still blocked in Read. When Close is called from
            // ReceiveLoop itself, it aborts that same thread. Another receive thread that ends by
            // itself once the stream is closed is let end: Mono stops the whole runtime when a
            // thread is aborted while it ends.
            if (thrReceiveLoop != null && thrReceiveLoop.IsAlive && (thrReceiveLoop == Thread.CurrentThread || !thrReceiveLoop.Join(1000))) thrReceiveLoop.Abort();
        }

        #endregion


        #region 傳送/接收機制

        /// <summary>
        /// 傳送資料
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="size"></param>
        /// <param name="offset"></param>
        public void Send(byte[] buffer, int size, int offset = 0)
        {
            lock (this)
            {
                // Writes are serialized with Close and Receive. Sending before Open throws.
                // OnDataSend receives the whole buffer, not only the offset/size slice.
                networkStream.Write(buffer, offset, size);
                OnDataSend(this, buffer);
            }
        }

        /// <summary>
        /// 傳送資料
        /// </summary>
        /// <param name="data"></param>
        public void Send(byte[] data)
        {
            Send(data, data.Length);
        }



        /// <summary>
        /// 取出一筆已接收的資料
        /// </summary>
        /// <returns></returns>
        public byte[] Receive()
        {
            byte[] buffer;
            lock (this)
            {
                int size = Receive(out buffer, 0, tcpClient.ReceiveBufferSize);
                // An empty queue yields a zero-length array, never null. ClearBuffer relies on
                // this to stop.
                if (size <= 0) return new byte[0];
            }
            return buffer;
        }

        /// <summary>
        /// 取出一筆已接收的資料
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public int Receive(out byte[] buffer, int offset, int size)
        {
            int length = 0;
            lock (this)
            {
                //取出現有的資料！
                byte[] receiveByte = null;
                // At most one chunk is taken per call, and its length is that of a single network
                // read.
                if (receiveQueueData.Count > 0)
                {
                    receiveByte = receiveQueueData.Dequeue();
                    length = receiveByte.Length;
                }

                // The data starts at offset. For example, offset 2 and a 5-byte chunk give a
                // 7-byte array with the data at 2–6, and 5 is returned.
                buffer = new byte[offset + length];
                if (length > 0)
                {
                    Array.Copy(receiveByte, 0, buffer, offset, length);
                }
            }
            if (length > 0) OnDataReceived(this, buffer);
            return length;
        }

        /// <summary>
        /// 取出一筆已接收的資料
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public int Receive(out byte[] buffer, int offset)
        {
            return Receive(out buffer, offset, tcpClient.Client.ReceiveBufferSize);
        }





        /// <summary>
        /// 清除接收緩衝區資料
        /// </summary>
        public void ClearBuffer()
        {
            lock (this)
            {
                // This requires an open client. The locks nest safely because Monitor is
                // re-entrant, as when Open calls this while holding the lock.
                if (tcpClient.ReceiveBufferSize == 0) return;
                try
                {
                    // Flush does not discard received data. The loop below empties the queue.
                    networkStream.Flush();
                    while (Receive().Length != 0)
                    {
                        Thread.Sleep(0);
                    }
                }
                catch (Exception exc)
                {
                    ErrorProcessor.Record(exc);
                }
            }
        }

        /// <summary>
        /// 接收的迴圈掃描
        /// </summary>
        private void ReceiveLoop()
        {
            while (networkStream != null)
            {
                try
                {
                    // This blocks until data arrives, the peer closes, or the socket is closed by
                    // Close.
                    int size = networkStream.Read(byteReadBuffers, 0, byteReadBuffers.Length);
                    if (size > 0)
                    {
                        //建立可容納傳輸長度緩衝區
                        byte[] data = new byte[size];
                        //複製資料到資料緩衝區
                        Array.Copy(byteReadBuffers, data, size);
                        //加入接收序列資料
                        receiveQueueData.Enqueue(data);
                        //超出溢位設定值，則移除最先接收的1筆資料
                        while (receiveQueueData.Count > maxReceiveBuffer) receiveQueueData.Dequeue();
                        //呼叫通訊接收中事件
                        OnDataReceiving(this, data);
                    }
                    else
                    {
                        // A zero-byte read means the peer closed. Close raises OnClosed and then
                        // aborts this thread.
                        Close();
                        return;
                    }
                }
                catch (Exception exc)
                {
                    ErrorProcessor.Record(exc);

                    // An error while the link is still up ends the loop without raising OnClosed.
                    if ((tcpClient != null) && !IsConnected) OnClosed(this, null);
                    return;
                }
            }
        }
        #endregion

    }
}

///------------------------
/// 所属项目：基础模块
/// 模块名称：TcpServer.cs - TCP服务器
/// 创建时间：2014/04/10
///------------------------
using Delta.Threading;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using Obledex;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// TCP服务器
    /// </summary>
    public class TcpServer : IDisposable
    {
        #region 构造函数

        /// <summary>
        /// 实例化TCP服务器
        /// </summary>
        /// <param name="ipEndPoint">服务器监听地址</param>
        public TcpServer(IPEndPoint ipEndPoint, int receiveTimeout = 0, int sendTimeout = 0)
        {
            serverEP = ipEndPoint;
            this.SendTimeout = sendTimeout;
            this.ReceiveTimeout = receiveTimeout;

            tcpListener = new TcpListener(serverEP);

            tcpListener.Start();
            StartListen();

            // Registering in the static list makes this server visible to the TreeNode methods.
            tcpServers.Add(this);

            // The scan thread keeps running until serverStatus becomes Failed. Dispose does not
            // stop it.
            ThreadHelper.Start(new ThreadStart(ScanTunnelLoop));
        }

        /// <summary>
        /// 实例化TCP服务器
        /// </summary>
        /// <param name="strIP">服务器监听地址、字符串形式</param>
        public TcpServer(string strIP, int receiveTimeout = 0, int sendTimeout = 0)
        {
            string[] strIPs = strIP.Split(':');
            serverEP = new IPEndPoint(IPAddress.Parse(strIPs[0]), int.Parse(strIPs[1]));
            this.SendTimeout = sendTimeout;
            this.ReceiveTimeout = receiveTimeout;

            tcpListener = new TcpListener(serverEP);
            tcpListener.Start();
            StartListen();

            tcpServers.Add(this);

            ThreadHelper.Start(new ThreadStart(ScanTunnelLoop));
        }

        #endregion 构造函数
        #region 内存定义

        /// <summary>
        /// TCP服务器的类型
        /// </summary>
        public const string TYPE = "TCP-Server";

        /// <summary>
        /// TCP服务器
        /// </summary>
        TcpListener tcpListener;

        /// <summary>
        /// TCP服务器监听地址
        /// </summary>
        internal IPEndPoint serverEP;

        /// <summary>
        /// 自动侦听线程
        /// </summary>
        Thread autoListenThread;
        
        public enum SocketStatus
        {
            Unlisten,       //未侦听状态
            Listening,      //正在侦听状态
            Listened,       //获取侦听的Socket
            Failed
        }
        SocketStatus serverStatus = SocketStatus.Unlisten;

        #endregion 内存定义
        #region 属性访问器

        /// <summary>
        /// 服务器监听地址
        /// </summary>
        public IPEndPoint ServerEP { get { return serverEP; } }

        /// <summary>
        /// 传送超时时间
        /// </summary>
        public int SendTimeout { get; set; }

        /// <summary>
        /// 接收超时时间
        /// </summary>
        public int ReceiveTimeout { get; set; }

        /// <summary>
        /// 获取服务器下所有的隊道
        /// </summary>
        public TcpTunnel[] Tunnels { get { lock (tcpTunnels) { return tcpTunnels.ToArray(); } } }

        /// <summary>
        /// 隧道的数量
        /// </summary>
        public int TunnelsCount { get { return tcpTunnels.Count; } }

        /// <summary>
        /// 服务器类型
        /// </summary>
        public string Type { get { return TYPE; } }

        /// <summary>
        /// 获取或设置 TCP服务器的说明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 保存服务器隧道的索引
        /// </summary>
        internal List<TcpTunnel> tcpTunnels = new List<TcpTunnel>();

        /// <summary>
        /// 包含着所有可用服务器对象的数组
        /// </summary>
        static List<TcpServer> tcpServers = new List<TcpServer>();

        #endregion 属性访问器
        #region 方法

        /// <summary>
        /// 在对象使用后释放资源
        /// </summary>
        public void Dispose()
        {
            try
            {
                Close();

                if (tcpListener != null)
                {
                    tcpListener.Stop();
                    tcpListener = null;
                }

                //移除服务器
                tcpServers.Remove(this);

                // Every failure during disposal is swallowed, so a partly disposed server gives no
                // error. The stopped listener ends the listen thread by itself; it is aborted only
                // if it does not end in time, as Mono stops the whole runtime when a thread is
                // aborted while it ends.
                if (!autoListenThread.Join(1000)) autoListenThread.Abort();
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// 开启服务器设置
        /// </summary>
        public void StartListen()
        {
            try
            {
                serverStatus = SocketStatus.Unlisten;
                tcpListener.Start();
                if (autoListenThread == null || !autoListenThread.IsAlive)
                {
                    //创建侦听线程
                    autoListenThread = new Thread(new ThreadStart(ListenThread));
                    autoListenThread.Name = "Server listen at " + serverEP.ToString();
                    autoListenThread.Start();
                }
            }
            catch (System.Exception ex) { ErrorProcessor.Record(ex); }
        }

        /// <summary>
        /// 关闭服务器设置
        /// </summary>
        public void StopListen()
        {
            try
            {
                if (autoListenThread != null && autoListenThread.IsAlive)
                {
                    try
                    {
                        // The listener is stopped first so that the blocked AcceptSocket returns,
                        // and only then is the thread aborted, if it has not ended by then.
                        tcpListener.Stop();
                        if (!autoListenThread.Join(1000)) autoListenThread.Abort();
                    }
                    catch { }
                }
            }
            catch (System.Exception ex) { ErrorProcessor.Record(ex); }
        }
        /// <summary>
        /// 侦听线程
        /// </summary>
        private void ListenThread()
        {
            while (serverStatus != SocketStatus.Failed)
            {
                try
                {
                    serverStatus = SocketStatus.Listening;
                    // Blocks until a client connects. Stopping the listener makes this throw, and
                    // the catch below then ends the thread.
                    Socket gSocket = tcpListener.AcceptSocket();
                    serverStatus = SocketStatus.Listened;
                    TcpTunnel tptemp = new TcpTunnel(this, gSocket, ReceiveTimeout, SendTimeout);
                    // The tunnel is added before the event is raised, so handlers already see it
                    // in Tunnels.
                    lock (tcpTunnels) { tcpTunnels.Add(tptemp); }

                    OnTunnelsChanged(tptemp);
                }
                catch (System.Exception ex)
                {
                    ErrorProcessor.Record(ex);
                    // A stopped listener ends the thread; other failures leave it listening.
                    if (tcpListener?.Server.IsBound != true) break;
                }

                Time.Delay_ms(1, true);
            }
        }

        /// <summary>
        /// 关闭所有连接与服务器最后连接时间
        /// </summary>
        public void Close()
        {
            this.StopListen();

            // Tunnels are closed but left in tcpTunnels. ScanTunnelLoop disposes and removes them
            // once they report disconnected.
            foreach (var item in Tunnels) { item.Close(); }
        }

        /// <summary>
        /// 定时扫描并释放已断开的隧道
        /// </summary>
        private void ScanTunnelLoop()
        {
            while (serverStatus != SocketStatus.Failed)
            {
                try
                {
                    int i = 0;

                    //每1000毫秒侦听一次
                    lock (tcpTunnels)
                    while (i < tcpTunnels.Count)
                    {
                        TcpTunnel tcpt = tcpTunnels[i];

                        //查看隧道是否是断开
                        if (!tcpt.IsConnected)
                        {
                            //在对象使用后释放资源,关闭服务器上的端口
                            tcpt.Dispose();
                            // Dispose removes the tunnel from tcpTunnels and shifts later items
                            // down one place. Stepping back keeps i on the item that moved in. For
                            // example, with three tunnels, disposing index 1 moves the old index 2
                            // to 1, which is checked next.
                            i--;
                        }

                        i++;
                    }

                }
                catch (System.Exception ex) { ErrorProcessor.Record(ex); }

                // Each pass over the tunnels runs about once per second.
                Time.Delay_ms(1000);
            }
        }

        #endregion 方法

        #region 事件定义
        /// <summary>
        /// 隧道连接状态变更事件声明
        /// </summary>
        /// <param name="server">TCP服务器类</param>
        /// <param name="tunnel">隧道类</param>
        public delegate void TunnelsChangedHandler(TcpServer server, TcpTunnel tunnel);
        /// <summary>
        /// 隧道连接状态变更事件
        /// </summary>
        public event TunnelsChangedHandler TunnelsChanged;

        /// <summary>
        /// 隧道连接状态变更事件内部处理
        /// </summary>
        /// <param name="tunnel">隧道类</param>
        protected void OnTunnelsChanged(TcpTunnel tunnel) { if (TunnelsChanged != null) TunnelsChanged(this, tunnel); }

        #endregion 事件定义

        #region 静态方法

        /// <summary>
        /// 将服务器和隧道添加到树控件
        /// </summary>
        /// <param name="nodes">树控件按钮集合</param>
        /// <param name="serverImageIndex">服务器图片索引,默认-1</param>
        /// <param name="tunnelImageIndex">隧道图片索引,默认-1</param>
        public static void TreeNode(TreeNodeCollection nodes, int serverImageIndex = -1, int tunnelImageIndex = -1)
        {
            TreeNode node = null;
            foreach (TreeNode item in nodes)
            {
                // Reuses the first top-level node whose text contains "TCP-Server". The server
                // count in a node's text is written only when that node is created.
                if (item.Text.IndexOf(TYPE) < 0) continue;

                node = item;
                break;
            }

            if (node == null)
            {
                node = new TreeNode();
                node.Text = "TCP-Server [" + tcpServers.Count + "]";

                if (serverImageIndex >= 0)
                    node.ImageIndex = node.SelectedImageIndex = serverImageIndex;

                TreeNode(ref node, serverImageIndex, tunnelImageIndex);

                nodes.Add(node);
            }
            else
                TreeNode(ref node, serverImageIndex, tunnelImageIndex);
        }

        /// <summary>
        /// 将服务器和隧道添加到树控件
        /// </summary>
        /// <param name="node">树节点</param>
        /// <param name="serverImageIndex">服务器图片索引,默认-1</param>
        /// <param name="tunnelImageIndex">隧道图片索引,默认-1</param>
        public static void TreeNode(ref TreeNode node, int serverImageIndex = -1, int tunnelImageIndex = -1)
        {
            if (node == null)
            {
                node = new TreeNode();
                node.Text = TYPE;
            }
            else
            {
                bool bClear = false;
                if (node.Nodes.Count > 0)
                {
                    // The tree is rebuilt only when the server count, a server's tunnel count, or
                    // tunnel membership differs. Otherwise the method returns early, leaving
                    // labels such as tunnel counts and descriptions unrefreshed.
                    if (tcpServers.Count == node.Nodes.Count)
                    {
                        //查找服务器
                        foreach (TreeNode item in node.Nodes)
                        {
                            TcpServer server = (TcpServer)item.Tag;
                            if (item.Tag is TcpServer && !tcpServers.Contains(server))
                                bClear = true;

                            lock (server.tcpTunnels)
                            {
                                if (server.tcpTunnels.Count == item.Nodes.Count)
                                {
                                    //查找隧道
                                    foreach (TreeNode item1 in item.Nodes)
                                    {
                                        if (!(item1.Tag is TcpTunnel)) continue;
                                        if (!server.tcpTunnels.Contains((TcpTunnel)item1.Tag))
                                        {
                                            bClear = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                    bClear = true;
                            }

                            if (bClear)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        bClear = true;
                    }

                    // Any mismatch clears all child nodes, which are then rebuilt from the live
                    // lists.
                    if (bClear) node.Nodes.Clear();
                    else return;
                }
            }

            foreach (TcpServer server in tcpServers)
            {
                // The tunnel count shown is taken at build time.
                TreeNode nodeServer = new TreeNode("TCP-Server:" + server.ServerEP.ToString() + " [" + server.tcpTunnels.Count + "]");
                nodeServer.Tag = server;
                if (serverImageIndex >= 0)
                    nodeServer.SelectedImageIndex = nodeServer.ImageIndex = serverImageIndex;

                node.Nodes.Add(nodeServer);

                foreach (TcpTunnel item in server.Tunnels)
                {

                    TreeNode nodeTunnel = new TreeNode(item.Name + " - " + item.Description);
                    nodeTunnel.Tag = item;
                    if (tunnelImageIndex >= 0)
                        nodeTunnel.SelectedImageIndex = nodeTunnel.ImageIndex = tunnelImageIndex;
                    nodeServer.Nodes.Add(nodeTunnel);

                }

            }
        }

        #endregion 静态方法
    }
}

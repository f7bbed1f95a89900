/*
 * A UdpClient that sets the same two options on its socket in both constructors, so datagrams may
 * go to broadcast addresses and skip routing.
 */
using System.Net;
using System.Net.Sockets;

namespace EIPBuilder.EIP
{
    class AllNwCardUdpClient : UdpClient
    {
        public AllNwCardUdpClient()
            : base()
        {
            // The socket only exists after the base constructor has run, so the options are
            // applied here.
            Socket s = this.Client;

            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);//指示UDP包可发送至广播地址。
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);//指示UDP包不进行路由，仅发至与本机直接相连的网络（已明知，无需路由）。
        }
        /// <summary>
        /// Binding to a given local endpoint lets the caller choose the interface and port that the
        /// broadcasts leave from.
        /// </summary>
        public AllNwCardUdpClient(IPEndPoint ipLocalEndPoint)
            : base(ipLocalEndPoint)
        {
            Socket s = this.Client;

            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);//指示UDP包可发送至广播地址。
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);//指示UDP包不进行路由，仅发至与本机直接相连的网络（已明知，无需路由）。
        }
    }
}

using System.Net;
using System.Net.Sockets;

namespace Obledex.PLC.Common.Communication.Protocol.EIPNET
{
    /// <summary>
    /// All network card udp client.
    /// </summary>
    internal class AllNwCardUdpClient : UdpClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AllNwCardUdpClient"/> class.
        /// AllNwCardUdpClient constructor.
        /// Required to comunicate with various ethernet cards.
        /// </summary>
        public AllNwCardUdpClient()
            : base()
        {
            var udpSocket = this.Client;
            // Broadcast allows sending to broadcast addresses. DontRoute sends directly on the
            // local interface without going through the routing table.
            udpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            udpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AllNwCardUdpClient"/> class.
        /// AllNwCardUdpClientconstructor.
        /// </summary>
        /// <param name="ipLocalEndPoint">The ip local_end_point.</param>
        public AllNwCardUdpClient(IPEndPoint ipLocalEndPoint)
            : base(ipLocalEndPoint)
        {
            // Same socket options as the parameterless constructor. Keep the two constructors in
            // step.
            var udpSocket = this.Client;
            udpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            udpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
        }
    }
}

using System.Net;
using System.Net.Sockets;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// UDP link bound to a local port that sends to one remote end point and reads back the
    /// datagrams that have arrived.
    /// </summary>
    public class UdpConnector
    {
        public const string TYPE = ConnectorType.UDP_CLIENT;

        private readonly UdpClient udpClient;
        private readonly IPEndPoint remoteEndPoint;
        private IPEndPoint lastSender;

        public UdpConnector(int localPort, IPEndPoint remoteEndPoint)
        {
            this.remoteEndPoint = remoteEndPoint;
            udpClient = new UdpClient(localPort);
        }

        /// <summary>The sender of the last datagram received, else the remote end point, as ip:port.</summary>
        public string Description { get { return (lastSender ?? remoteEndPoint).ToString(); } }

        /// <summary>Sends to the remote end point with broadcast allowed.</summary>
        public void SendBroadcast(byte[] data)
        {
            udpClient.EnableBroadcast = true;
            udpClient.Send(data, data.Length, remoteEndPoint);
        }

        /// <summary>Returns one datagram already waiting, or an empty array.</summary>
        public byte[] Receive()
        {
            if (udpClient.Available == 0) return new byte[0];
            IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
            byte[] data = udpClient.Receive(ref sender);
            lastSender = sender;
            return data;
        }

        public void Close()
        {
            udpClient.Close();
        }
    }
}

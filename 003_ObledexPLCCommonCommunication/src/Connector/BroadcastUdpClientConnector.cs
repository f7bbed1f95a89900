using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Obledex.PLC.Common.Communication.Protocol.EIPNET;

namespace Obledex.PLC.Common.Communication.Connector
{
    /// <summary>
    /// UDP link that sends to a (broadcast) address and port and listens on a local port for the
    /// answers of every device. ReceiveAll... collects datagrams until none came for half a second.
    /// </summary>
    public sealed class BroadcastUdpClientConnector : ConnectorBase, IConnector
    {
        /// <summary>
        /// Used as the socket receive timeout, so a single receive waits at most 500 ms and half a
        /// second of silence ends a collection.
        /// </summary>
        private const int ReceiveWindowMs = 500;
        private AllNwCardUdpClient _udp;

        public BroadcastUdpClientConnector(string ip, int localPort, int remotePort)
        {
            IP = ip;
            LocalPort = localPort;
            RemotePort = remotePort;
        }

        public string IP { get; }
        public int LocalPort { get; }
        public int RemotePort { get; }
        public string Type => "Broadcast UDP";
        /// <summary>
        /// Send, Receive and ClearBuffer use _udp directly, so calling them before Open throws.
        /// </summary>
        public bool IsConnected => _udp != null;

        public void Open()
        {
            // A second Open keeps the existing socket and raises no second OnOpen.
            if (_udp != null) return;
            _udp = new AllNwCardUdpClient(new IPEndPoint(IPAddress.Any, LocalPort));
            _udp.Client.ReceiveTimeout = ReceiveWindowMs;
            OnOpen();
        }

        public void Close()
        {
            _udp?.Close();
            _udp = null;
            OnClosed();
        }

        public void ResetConnect()
        {
            Close();
            Open();
        }

        public void Send(byte[] buffer, int length, int offset = 0)
        {
            // The slice holds exactly length bytes from offset. The data event still gets the
            // whole buffer.
            _udp.Send(buffer.Skip(offset).Take(length).ToArray(), length, IP, RemotePort);
            OnDataSend(buffer);
        }

        public void Send(byte[] data) => Send(data, data.Length, 0);

        /// <summary>
        /// Null when no datagram is waiting; the Available check keeps this from waiting for the
        /// timeout.
        /// </summary>
        public byte[] Receive() => _udp.Available > 0 ? ReceiveOne().Packet : null;

        public int Receive(out byte[] buffer, int offset) => PlaceReceived(Receive(), out buffer, offset);

        /// <summary>
        /// Only the first reply is returned and later ones stay queued. No reply within 500 ms
        /// gives an empty array.
        /// </summary>
        public byte[] SendAndReceive(byte[] data)
        {
            Send(data);
            try
            {
                return ReceiveOne().Packet;
            }
            catch (SocketException)
            {
                return new byte[0];
            }
        }

        public void ClearBuffer()
        {
            while (_udp.Available > 0) ReceiveOne();
        }

        public List<byte[]> ReceiveAllBroadcast() => ReceiveAllBroadcastWithSourceAddress().Select(x => x.Packet).ToList();

        /// <summary>
        /// Every SocketException ends the loop, the timeout included, so the list holds what
        /// arrived before it and may be empty.
        /// </summary>
        public List<(string SourceAddress, byte[] Packet)> ReceiveAllBroadcastWithSourceAddress()
        {
            var received = new List<(string SourceAddress, byte[] Packet)>();
            try
            {
                while (true) received.Add(ReceiveOne());
            }
            catch (SocketException)
            {
                // The receive timeout ends the collection.
            }
            return received;
        }

        private (string SourceAddress, byte[] Packet) ReceiveOne()
        {
            // Receive overwrites source with the sender's endpoint.
            var source = new IPEndPoint(IPAddress.Any, 0);
            var data = _udp.Receive(ref source);
            OnDataReceived(data);
            return (source.Address.ToString(), data);
        }
    }
}

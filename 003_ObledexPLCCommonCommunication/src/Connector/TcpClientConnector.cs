using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Obledex.PLC.Common.Communication.Connector
{
    /// <summary>
    /// TCP client link. Receive returns the bytes waiting on the socket, or null when none are
    /// there yet, so callers poll it.
    /// </summary>
    public sealed class TcpClientConnector : ConnectorBase, IConnector
    {
        private readonly int _timeoutMs;
        private TcpClient _client;
        private NetworkStream _stream;

        public TcpClientConnector(string ip, int port, int timeoutMs)
        {
            IP = ip;
            Port = port;
            _timeoutMs = timeoutMs;
        }

        public string IP { get; }
        public int Port { get; }
        public string Type => "TCP Client";
        /// <summary>
        /// Connected reflects the last socket operation, so a peer that went away can still read as
        /// connected until a read or write fails.
        /// </summary>
        public bool IsConnected => _client?.Client != null && _client.Connected;

        public void Open()
        {
            if (IsConnected) return;
            // The timeouts bound stream reads and writes; exceeding one throws IOException.
            // Connect is not bounded by them.
            _client = new TcpClient { ReceiveTimeout = _timeoutMs, SendTimeout = _timeoutMs };
            _client.Connect(IP, Port);
            _stream = _client.GetStream();
            OnOpen();
        }

        public void Close()
        {
            _stream?.Close();
            // _client is not cleared, so IsConnected relies on the closed client reporting false.
            _client?.Close();
            _stream = null;
            OnClosed();
        }

        public void ResetConnect()
        {
            Close();
            Open();
        }

        public void Send(byte[] buffer, int length, int offset = 0)
        {
            _stream.Write(buffer, offset, length);
            OnDataSend(buffer);
        }

        public void Send(byte[] data) => Send(data, data.Length, 0);

        public byte[] Receive()
        {
            // Returns null instead of blocking when nothing is waiting. Before Open, _client is
            // null and this throws.
            if (_client.Available == 0) return null;
            return Read();
        }

        public int Receive(out byte[] buffer, int offset) => PlaceReceived(Receive(), out buffer, offset);

        /// <summary>
        /// Waits up to the timeout for the reply; an empty array when none came.
        /// </summary>
        public byte[] SendAndReceive(byte[] data)
        {
            Send(data);
            try
            {
                return Read();
            }
            catch (System.IO.IOException)
            {
                return new byte[0];
            }
        }

        public void ClearBuffer()
        {
            while (_client.Available > 0) Read();
        }

        public List<byte[]> ReceiveAllBroadcast() => throw new NotSupportedException();

        public List<(string SourceAddress, byte[] Packet)> ReceiveAllBroadcastWithSourceAddress() => throw new NotSupportedException();

        private byte[] Read()
        {
            // The buffer is at least ReceiveBufferSize, so one read takes everything the socket
            // hands over. For example, 10 bytes in an 8192-byte buffer are trimmed to 10.
            var buffer = new byte[Math.Max(_client.Available, _client.ReceiveBufferSize)];
            // Returns whatever has arrived, which can be part of a frame; 0 when the peer closed,
            // which gives an empty array.
            int count = _stream.Read(buffer, 0, buffer.Length);
            Array.Resize(ref buffer, count);
            OnDataReceived(buffer);
            return buffer;
        }
    }
}

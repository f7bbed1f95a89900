using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Obledex.PLC.Common.Communication.Connector
{
    /// <summary>
    /// Serial link. Receive returns the bytes waiting in the port, or null when none are there yet.
    /// </summary>
    public sealed class UartConnector : ConnectorBase, IConnector
    {
        private readonly SerialPort _port;

        /// <summary>
        /// Instances come only from GetUartConnector.
        /// </summary>
        private UartConnector(SerialPort port)
        {
            _port = port;
        }

        public static UartConnector GetUartConnector(string comPort, int baudrate, int dataBits, Parity parity, StopBits stopBits,
            int readBufferSize, int writeBufferSize, int readTimeout, int writeTimeout, string description = "")
        {
            // SerialPort takes parity before dataBits, unlike this factory's parameter order. The
            // buffer sizes can only be set while the port is closed, so they are set here.
            var port = new SerialPort(comPort, baudrate, parity, dataBits, stopBits)
            {
                ReadBufferSize = readBufferSize,
                WriteBufferSize = writeBufferSize,
                ReadTimeout = readTimeout,
                WriteTimeout = writeTimeout,
            };
            return new UartConnector(port) { Description = description };
        }

        public string ComPort => _port.PortName;
        public string Type => "UART";
        public bool IsConnected => _port.IsOpen;

        public void Open()
        {
            // A second Open raises no second OnOpen; Close raises OnClosed even when the port was
            // already closed.
            if (_port.IsOpen) return;
            _port.Open();
            OnOpen();
        }

        public void Close()
        {
            if (_port.IsOpen) _port.Close();
            OnClosed();
        }

        public void ResetConnect()
        {
            Close();
            Open();
        }

        public void Send(byte[] buffer, int length, int offset = 0)
        {
            _port.Write(buffer, offset, length);
            OnDataSend(buffer);
        }

        public void Send(byte[] data) => Send(data, data.Length, 0);

        public byte[] Receive()
        {
            // BytesToRead throws when the port is closed.
            int count = _port.BytesToRead;
            if (count == 0) return null;
            var buffer = new byte[count];
            count = _port.Read(buffer, 0, count);
            // Read can return fewer bytes than asked, so the buffer is trimmed to the count read.
            Array.Resize(ref buffer, count);
            OnDataReceived(buffer);
            return buffer;
        }

        public int Receive(out byte[] buffer, int offset) => PlaceReceived(Receive(), out buffer, offset);

        /// <summary>
        /// Waits up to the read timeout for the first bytes of the reply; an empty array when none came.
        /// </summary>
        public byte[] SendAndReceive(byte[] data)
        {
            Send(data);
            // Polls every 10 ms; a ReadTimeout of 500 gives about 50 polls. A ReadTimeout of -1
            // (SerialPort.InfiniteTimeout) puts the deadline in the past, so no polling happens.
            var deadline = DateTime.Now.AddMilliseconds(_port.ReadTimeout);
            while (_port.BytesToRead == 0 && DateTime.Now < deadline) System.Threading.Thread.Sleep(10);
            // Only the bytes present at this moment are returned, so the rest of a longer reply
            // arrives in later reads.
            return Receive() ?? new byte[0];
        }

        public void ClearBuffer()
        {
            // DiscardInBuffer throws on a closed port, hence the check.
            if (_port.IsOpen) _port.DiscardInBuffer();
        }

        public List<byte[]> ReceiveAllBroadcast() => throw new NotSupportedException();

        public List<(string SourceAddress, byte[] Packet)> ReceiveAllBroadcastWithSourceAddress() => throw new NotSupportedException();
    }
}

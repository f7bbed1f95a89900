using System;
using System.IO.Ports;
using Obledex.Interface;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// Serial-port connector over System.IO.Ports.SerialPort.
    /// </summary>
    public class UartConnector : ConnectorBase, IConnector
    {
        /// <summary>
        /// Reported as the connector's Type and used as the property-grid category of PortName and
        /// Baudrate.
        /// </summary>
        public const string TYPE = ConnectorType.UART;

        private readonly SerialPort serialPort;

        public UartConnector(int baudrate, string portName, string name = "")
        {
            serialPort = new SerialPort(portName, baudrate);
            Name = name;
        }

        public override string Type { get { return TYPE; } }

        public override string Description { get { return serialPort.PortName + "," + serialPort.BaudRate; } }

        [System.ComponentModel.Category(TYPE)]
        public string PortName { get { return serialPort.PortName; } set { serialPort.PortName = value; } }

        [System.ComponentModel.Category(TYPE)]
        public int Baudrate { get { return serialPort.BaudRate; } set { serialPort.BaudRate = value; } }

        public override bool IsConnected { get { return serialPort.IsOpen; } }

        public override void Open()
        {
            if (!serialPort.IsOpen) serialPort.Open();
            OnOpen(this, null);
        }

        public override void Close()
        {
            if (serialPort.IsOpen) serialPort.Close();
            OnClosed(this, null);
        }

        public void Send(byte[] buffer, int length, int offset = 0)
        {
            // SerialPort.Write takes offset before count, the reverse of this method's parameter
            // order.
            serialPort.Write(buffer, offset, length);
            OnDataSend(this, buffer);
        }

        public void Send(byte[] data) { Send(data, data.Length, 0); }

        public byte[] Receive()
        {
            byte[] buffer;
            Receive(out buffer, 0);
            return buffer;
        }

        /// <summary>
        /// The first offset bytes of the buffer stay zero and the data follows them. With offset 2
        /// and 5 bytes waiting, the buffer is 7 bytes long and the data sits at 2..6. A closed port
        /// or an empty input gives a buffer of offset bytes and returns 0.
        /// </summary>
        public int Receive(out byte[] buffer, int offset)
        {
            int length = serialPort.IsOpen ? serialPort.BytesToRead : 0;
            buffer = new byte[offset + length];
            if (length > 0)
            {
                // The count actually read is returned; the buffer keeps its allocated size.
                length = serialPort.Read(buffer, offset, length);
                OnDataReceived(this, buffer);
            }
            return length;
        }

        public void ClearBuffer()
        {
            if (serialPort.IsOpen) serialPort.DiscardInBuffer();
        }

        public override void Dispose()
        {
            base.Dispose();
            serialPort.Dispose();
        }
    }
}

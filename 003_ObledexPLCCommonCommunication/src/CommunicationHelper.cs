/*
 * Static factory methods that build UART, TCP client and USB connectors and wrap an IConnector in
 * a Communication object. Each method forwards its arguments to the connector's own factory or
 * constructor.
 */
using System.IO.Ports;

using Obledex.PLC.Common.Communication.Connector;
namespace Obledex.PLC.Common.Communication
{
    public static class CommunicationHelper
    {
        /// <summary>
        /// The defaults give 8 data bits, no parity, two stop bits, a 12000-byte read buffer, a
        /// 1024-byte write buffer and read and write timeouts of 1000 and 500.
        /// </summary>
        public static UartConnector CreateUart(string comPort, int baudrate, int dataBits = 8, Parity parity = Parity.None, StopBits stopBits = StopBits.Two, int readBufferSize = 12000, int writeBufferSize = 1024, int readTimeout = 1000, int writeTimeout = 500, string description = "")
        {
            // Unlike the TCP and USB helpers, this goes through the connector's static
            // GetUartConnector rather than a constructor.
            return UartConnector.GetUartConnector(comPort, baudrate, dataBits, parity, stopBits, readBufferSize, writeBufferSize, readTimeout, writeTimeout, description);
        }
        public static TcpClientConnctor CreateTcpClient(string ip, int port, int readTimeout = 1000)
        {
            return new TcpClientConnctor(ip, port, readTimeout);
        }
        public static UsbConnector CreateUsb(ushort bulkVid, ushort bulkPid)
        {
            return new UsbConnector(bulkVid, bulkPid);
        }
        public static Communication CreateCommunication(IConnector connector, int receiveTimeout = 500)
        {
            return new Communication(connector);
        }
    }
}

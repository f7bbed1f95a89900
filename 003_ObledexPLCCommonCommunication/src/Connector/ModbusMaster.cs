/*
 * Runs Modbus master exchanges over a pluggable IConnector (TCP client, UDP broadcast or UART),
 * with a ModbusBase codec framing the bytes. Static factories validate settings and pair a
 * connector with the matching codec. Send encodes and writes, and Receive polls the connector,
 * feeding chunks to the codec until a full frame decodes. SendAndReceive repeats that pair,
 * reopening the connection after I/O failures. Sends, replies and closes are reported through two
 * static callbacks, and the broadcast methods decode each datagram on its own, dropping any that
 * do not decode.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Obledex.PLC.Common.Communication.Protocol;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

namespace Obledex.PLC.Common.Communication.Connector
{
    public sealed class ModbusMaster : ConnectorBase, IConnector
    {
        #region Field
        private const int ConnectorReadTimeout = 500; // 舊值: 150ms...新 PLC 通訊速度變慢需放寬為 500ms
        private const int PAUSE_BEFORE_RESEND_MILLI = 1000; //重發間隔最大值
        /// <summary>
        /// Pause after each SendAndReceive attempt that does not succeed. The constructor sets 50
        /// ms for auto-tune masters and 1000 ms otherwise.
        /// </summary>
        private readonly int PauseBeforeResendMilli = PAUSE_BEFORE_RESEND_MILLI;
        private const int PAUSE_BEFORE_RESEND_MILLI_IF_AUTO_TUNE = 50; //Auto Tune重發間隔
        /// <summary>
        /// Shared empty result, left in buffer when a decoded frame has no payload.
        /// </summary>
        private readonly byte[] zeroLengthByteArray = new byte[0];
        /// <summary>
        /// Private, so instances come only from the static factories, and only the WithoutTry
        /// variants pass isAutoTune as true.
        /// </summary>
        private ModbusMaster(byte slaveId, IConnector connector, ModbusBase codec,
            int readTimeout, int tryResendCount, string type, string protocolName, bool isAutoTune = false)
        {
            Debug.Assert(!String.IsNullOrWhiteSpace(type));

            this.SlaveId = slaveId;
            this.Connector = connector;
            this.codec = codec;
            this.readTimeout = readTimeout;
            this.TryResendCount = tryResendCount;
            this.Type = type;
            this.ProtocolName = protocolName;
            this.PauseBeforeResendMilli = isAutoTune ? PAUSE_BEFORE_RESEND_MILLI_IF_AUTO_TUNE : PAUSE_BEFORE_RESEND_MILLI;
        }
        private readonly ModbusBase codec;
        /// <summary>
        /// Total polling budget in ms for one Receive, split into 20 ms steps.
        /// </summary>
        private readonly int readTimeout;
        #endregion

        #region Inner Class
        /// <summary>
        /// Derives from IOException, so it is one of the failures SendAndReceive recovers from.
        /// </summary>
        private class NoResponseException : IOException
        {
            public NoResponseException(string message) : base(message)
            {
            }
        }
        #endregion

        #region Static Property
        /// <summary>
        /// Static and separate from COMMGR's callbacks. They are invoked with (true,true) on send,
        /// (false,true) on a decoded reply, and (true,false) on close.
        /// </summary>
        public static Action<bool, bool> PacketChangeNotify { get; set; }
        public static Action<CommunicationPacket> PacketChangeNotify_Detailed { get; set; }
        #endregion

        #region Property
        public byte SlaveId { get; }

        public IConnector Connector { get; }

        public bool IsConnected => this.Connector.IsConnected;

        public string Type { get; }

        public string ProtocolName { get; }
        public int TryResendCount { get; }
        #endregion

        #region Static Method
        /// <summary>
        /// Port must be 0..65535 and readTimeout at least 100 ms, which keeps readTimeout/20 in
        /// Receive at 5 or more polls. readTimeout goes both to the TCP connector and to this
        /// master.
        /// </summary>
        public static ModbusMaster GetModbusTCP(byte slaveId, string ip, int port, int readTimeout, int tryResendCount = 0)
        {
            #region arguments checking
            if (port < 0 || port > ushort.MaxValue)
                throw new ArgumentException("port is out of range");
            if (readTimeout < 100)
                throw new ArgumentException("read timeout must be at least 100ms");
            #endregion

            var schema = new TcpClientConnector(ip, port, readTimeout);
            var codec = new ModbusTcp(slaveId);
            return new ModbusMaster(slaveId, schema, codec, readTimeout, tryResendCount, "Modbus TCP Master", "RTU");
        }
        
        public static ModbusMaster GetModbusUDPBroadcast(byte slaveId, string ip, int port, int readTimeout, int tryResendCount = 0)
        {
            #region arguments checking
            if (port < 0 || port > ushort.MaxValue)
                throw new ArgumentException("port is out of range");
            if (readTimeout < 100)
                throw new ArgumentException("read timeout must be at least 100ms");
            #endregion

            var schema = new BroadcastUdpClientConnector(ip, 501, port);
            var codec = new ModbusTcp(slaveId);
            return new ModbusMaster(slaveId, schema, codec, readTimeout, tryResendCount, "Modbus TCP Master", "RTU");
        }

        /// <summary>
        /// Always uses 8 data bits. connectorReadTimeout limits each serial read, while readTimeout
        /// is the master's whole polling budget per reply.
        /// </summary>
        public static ModbusMaster GetModbusRTU(
            byte slaveId,
            string portName, int baudrate,
            System.IO.Ports.Parity parity = System.IO.Ports.Parity.None,
            System.IO.Ports.StopBits stopBits = System.IO.Ports.StopBits.Two,
            int readBufferSize = 4096, int writeBufferSize = 2048,
            int readTimeout = 1000, int writeTimeout = 500,
            int tryResendCount = 0,
            int connectorReadTimeout = 500)
        {
            #region arguments checking
            if (readTimeout < 100)
                throw new ArgumentException("read timeout must be at least 100ms");
            #endregion

            var schema = UartConnector.GetUartConnector(portName, baudrate, 8, parity, stopBits, readBufferSize, writeBufferSize, connectorReadTimeout, writeTimeout);
            var codec = new ModbusRTU(slaveId, true);
            return new ModbusMaster(slaveId, schema, codec, readTimeout, tryResendCount, "Modbus RTU Master", "RTU");
        }

        public static ModbusMaster GetModbusASCII(
            byte slaveId,
            string portName, int baudrate, int dataBits = 8,
            System.IO.Ports.Parity parity = System.IO.Ports.Parity.None,
            System.IO.Ports.StopBits stopBits = System.IO.Ports.StopBits.Two,
            int readBufferSize = 4096, int writeBufferSize = 2048,
            int readTimeout = 1000, int writeTimeout = 500,
            int tryResendCount = 0,
            int connectorReadTimeout = 500)
        {
            #region arguments checking
            // Accepts 5 to 9 data bits, and the other settings pass to the UART connector as for
            // RTU.
            if (dataBits < 5 || dataBits > 9)
                throw new ArgumentException("data bits is out of range");
            if (readTimeout < 100)
                throw new ArgumentException("read timeout must be at least 100ms");
            #endregion

            var schema = UartConnector.GetUartConnector(portName, baudrate, dataBits, parity, stopBits, readBufferSize, writeBufferSize, connectorReadTimeout, writeTimeout);
            var codec = new ModbusASCII(slaveId);
            return new ModbusMaster(slaveId, schema, codec, readTimeout, tryResendCount, "Modbus ASCII Master", "ASCII");
        }

        /// <summary>
        /// Wraps an existing connector and codec without opening anything. isAutoTune is set, so
        /// retries pause 50 ms instead of 1000 ms.
        /// </summary>
        public static ModbusMaster GetModbusRTUWithoutTry(byte slaveId, UartConnector connector, ModbusRTU codec, int readTimeout = 1000, int tryResendCount = 0)
        {
            #region arguments checking
            if (readTimeout < 100)
                throw new ArgumentException("read timeout must be at least 100ms");
            #endregion
            return new ModbusMaster(slaveId, connector, codec, readTimeout, tryResendCount, "Modbus RTU Master", "RTU",true);
        }

        public static ModbusMaster GetModbusASCIIWithoutTry(byte slaveId, UartConnector connector, ModbusASCII codec, int readTimeout = 1000, int tryResendCount = 0)
        {
            #region arguments checking
            if (readTimeout < 100)
                throw new ArgumentException("read timeout must be at least 100ms");
            #endregion
            return new ModbusMaster(slaveId, connector, codec, readTimeout, tryResendCount, "Modbus ASCII Master", "ASCII", true);
        }
        #endregion

        #region Method
        public void Open()
        {
            Connector.Open();
        }

        public void Close()
        {
            Connector.Close();
            PacketChangeNotify?.Invoke(true, false);
            PacketChangeNotify_Detailed?.Invoke(CreatePacket(true, null));
        }

        public void ResetConnect()
        {
            Connector.ResetConnect();
        }

        /// <summary>
        /// offset and length select the slice the codec frames. Listeners get the caller's raw
        /// buffer, not the encoded packet, and are notified before the write.
        /// </summary>
        public void Send(byte[] buffer, int length, int offset = 0)
        {
            codec.Encode(buffer, offset, length, out byte[] packet);
            PacketChangeNotify?.Invoke(true, true);
            PacketChangeNotify_Detailed?.Invoke(CreatePacket(true, buffer));
            Connector.Send(packet, packet.Length, 0);

        }

        public void Send(byte[] data)
        {
            try
            {
                // A null data argument throws at data.Length. Any failure trips Debug.Fail and is
                // rethrown.
                Send(data, data.Length, 0);
            }
            catch (Exception ex)
            {
                Debug.Fail(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the decoded payload; if no full frame arrives, NoResponseException is thrown.
        /// </summary>
        public byte[] Receive()
        {
            Receive(out byte[] buffer, 0);
            return buffer;
        }

        /// <summary>
        /// Polls the connector up to readTimeout/20 times (1000 ms gives 50 polls), sleeping 20 ms
        /// after an empty poll or a partial frame. The wait is therefore about readTimeout plus the
        /// time spent inside Connector.Receive. Chunks build up in the codec until Decode reports
        /// anything other than IncompleteData. Returns the payload length, with buffer holding the
        /// payload shifted by offset.
        /// </summary>
        public int Receive(out byte[] buffer, int offset)
        {
            Debug.Assert(offset >= 0);

            buffer = zeroLengthByteArray;
            byte[] subBuffer = null; int size = 0;
            ResultType result = ResultType.IncompleteData;
            byte[] reciveData;
            int receiveCount = 0;

            var s = new Stopwatch();
            s.Reset();
            s.Start();

            int tryCount = readTimeout / 20;
            Debug.Assert(tryCount > 0);

            codec.ClearDecodeBuffer();//先清掉前次收到的資料，避免混淆
            while (tryCount-- > 0)
            {
                try
                {
                    reciveData = Connector.Receive();
                }
                catch (TimeoutException)
                {
                    reciveData = null;
                }

                // Only null counts as empty; a zero-length array is still passed to Decode.
                if (reciveData == null)
                {
                    Thread.Sleep(20);
                    continue;
                }
                receiveCount += reciveData.Length;
                result = codec.Decode(reciveData, reciveData.Length, out subBuffer, out size);
                if (ResultType.IncompleteData == result)
                {
                    Thread.Sleep(20);
                }
                else
                {
                    break;
                }
            }
            s.Stop();
            long time = s.ElapsedMilliseconds;

            // Receiving nothing at all and receiving bytes that never formed a full frame both
            // raise NoResponseException, with different messages. A full frame without payload
            // returns 0 and leaves buffer empty.
            if (receiveCount < 1)
                throw new NoResponseException("no response from device");
            else if (result != ResultType.CompleteData)
                throw new NoResponseException("cannot decode response from device");
            else if (subBuffer == null)
                return 0;

            // With an offset, the payload is copied behind offset zero bytes. At offset 0 the
            // codec's own array is returned without a copy.
            if (offset > 0)
            {
                buffer = new byte[offset + subBuffer.Length];
                Array.Copy(subBuffer, 0, buffer, offset, subBuffer.Length);
            }
            else
                buffer = subBuffer;

            PacketChangeNotify?.Invoke(false, true);
            PacketChangeNotify_Detailed?.Invoke(CreatePacket(false, subBuffer));
            return subBuffer.Length;
        }

        public void ClearBuffer()
        {
            Connector.ClearBuffer();
        }

        /// <summary>
        /// Runs Send and Receive up to TryResendCount times, with at least one attempt even for 0.
        /// After a NoResponseException or other IOException it closes, reopens and clears the
        /// connection, then pauses before retrying. For example, TryResendCount 3 with every
        /// attempt failing gives 3 attempts and 3 pauses, then returns the initial empty array.
        /// Other exception types escape at once.
        /// </summary>
        public byte[] SendAndReceive(byte[] data)
        {
            int tryCount = TryResendCount;
            byte[] receiveBuffer = new byte[0];
            do
            {
                try
                {
                    Send(data);
                    receiveBuffer = Receive();
                    // Receive never returns null, so the first attempt that finishes without an
                    // exception ends the loop.
                    if (receiveBuffer != null)
                    {
                        break;
                    }
                }
                catch (NoResponseException)
                {
                    Close();
                    Open();
                    ClearBuffer();
                }
                catch (IOException)
                {
                    Close();
                    Open();
                    ClearBuffer();
                }

                // Reached only after a failed attempt, so a pause also follows the final failure.
                tryCount--;
                Thread.Sleep(PauseBeforeResendMilli);

            }
            while (tryCount > 0);

            return receiveBuffer;
        }

        /// <summary>
        /// PC端接收廣播的資料
        /// </summary>
        public System.Collections.Generic.List<byte[]> ReceiveAllBroadcast()
        {
            var retViaConnector = Connector.ReceiveAllBroadcast();

            // A null or empty list from the connector is passed back as is.
            if (retViaConnector == null || !retViaConnector.Any()) return retViaConnector;

            var ret = new System.Collections.Generic.List<byte[]>(retViaConnector.Count);

            foreach (var rcv in retViaConnector)
            {
                // Decode state is cleared for each datagram, so bytes from one sender never join
                // another's frame.
                this.codec.ClearDecodeBuffer();//先清掉前次收到的資料，避免混淆
                var result = codec.Decode(rcv, rcv.Length, out var subBuffer, out var size);
                if (ResultType.CompleteData != result) continue;

                ret.Add(subBuffer);
            }

            return ret;
        }

        public System.Collections.Generic.List<(string SourceAddress, byte[] Packet)> ReceiveAllBroadcastWithSourceAddress()
        {
            // Decodes each datagram the same way as ReceiveAllBroadcast, keeping its source
            // address alongside the frame.
            var retViaConnector = Connector.ReceiveAllBroadcastWithSourceAddress();

            if (retViaConnector == null || !retViaConnector.Any()) return retViaConnector;

            var ret = new System.Collections.Generic.List<(string SourceAddress, byte[] Packet)>(retViaConnector.Count);

            foreach (var pair in retViaConnector)
            {
                var sourceAddress = pair.Item1;
                var origData = pair.Item2;

                this.codec.ClearDecodeBuffer();//先清掉前次收到的資料，避免混淆
                var result = codec.Decode(origData, origData.Length, out var subBuffer, out var size);
                if (ResultType.CompleteData != result) continue;

                ret.Add((sourceAddress, subBuffer));
            }

            return ret;
        }

        /// <summary>
        /// A null buffer gives an empty packet, which is what Close reports. Labels come from the
        /// connector's runtime type: TCP shows the target IP, and UART shows the COM port on both
        /// sides.
        /// </summary>
        private CommunicationPacket CreatePacket(bool isSend, byte[] buffer)
        {
            CommunicationPacket packet = new CommunicationPacket();

            if (buffer == null) return packet;

            packet.Time = DateTime.Now;
            packet.IsSend = isSend;
            packet.Data = buffer;

            if (Connector is TcpClientConnector tcpConnector)
            {
                packet.DriverName = "TCP";
                packet.SourceIP = "N/A";
                packet.DestinationIP = tcpConnector.IP;
            }
            else if (Connector is BroadcastUdpClientConnector)
            {
                packet.DriverName = "Broadcast UDP";
                packet.SourceIP = "N/A";
                packet.DestinationIP = "N/A";
            }
            else if (Connector is UartConnector uartConnector)
            {
                packet.DriverName = "UART";
                packet.SourceIP = uartConnector.ComPort;
                packet.DestinationIP = uartConnector.ComPort;
            }
            else
            {
                Debug.Fail("Unknown Codec");
                packet.DriverName = "N/A";
                packet.SourceIP = "N/A";
                packet.DestinationIP = "N/A";
            }

            return packet;
        }
        #endregion
    }
}

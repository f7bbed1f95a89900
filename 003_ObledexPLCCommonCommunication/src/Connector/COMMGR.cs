using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;
using Obledex.PLC.Common.Logger;
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Connector
{
    //---------------------------------------------------------------------------------
    // 對話 COMMGR Service 的 Connector 所有內容皆是二進位的 Bytes (類似原本 DVPLCui 裡的 Comm32 )
    //---------------------------------------------------------------------------------
    public sealed class COMMGR : ConnectorBase, IConnector
    {
        #region Inner Class

        /// <summary>
        /// Thin wrapper over TcpClient. The stream field is only assigned inside Send, so
        /// CheckBuffer, Recv and FlushBuffer need at least one Send first, or they dereference a
        /// null stream.
        /// </summary>
        public sealed class SimpleTcpClientConnector
        {
            public void Open(string ip, int port)
            {
                // Connects synchronously in the constructor. A refused connection surfaces as
                // SocketException, which COMMGR.Open turns into CommgrNotStartedException.
                tcpClient = new TcpClient(ip, port);
            }

            public void Send(byte[] sendBuf, int sendlen)
            {
                // Re-fetches the stream on every send, and this is the point where the stream
                // field becomes usable for reads.
                stream = tcpClient.GetStream();
                stream.Write(sendBuf, 0, sendlen);
                stream.Flush();
            }

            public bool CheckBuffer()
            {
                return stream.DataAvailable;
            }

            public int Recv(byte[] recvBuf, int desireReadByteSize = 1500)
            {
                // One Read call that returns whatever has arrived, up to the whole array length.
                // It blocks until data comes, the peer closes (returns 0) or the receive timeout
                // elapses (IOException).
                int rcvLen = stream.Read(recvBuf, 0, recvBuf.Length);
                return rcvLen;
            }

            public void Close()
            {
                if (tcpClient != null)
                    tcpClient.Close();
            }

            public bool IsConnected()
            {
                // Connected reflects the last socket operation, not a live probe, so a dropped
                // peer can still read as connected until an I/O call fails.
                if (tcpClient != null && tcpClient.Client != null)
                    return tcpClient.Connected;
                else return false;
            }

            public void SetRecvTimeout(int ms)
            {
                // Applies to every later Read. COMMGR passes its stored timeout, which already
                // includes the extra 10000 ms.
                tcpClient.ReceiveTimeout = ms;
            }
            public int GetReceiveBufferSize()
            {
                return tcpClient.ReceiveBufferSize;
            }

            public void FlushBuffer()
            {
                stream.Flush();
            }

            private TcpClient tcpClient;
            private NetworkStream stream = null;
        }

        #endregion

        /// <summary>
        /// Payload length above which Pack stores an exceeded-size message in lastErrorMsg.
        /// </summary>
        private static readonly int COMMGRMaxRWBlock = 1500;
        /// <summary>
        /// Static, so it is shared by all COMMGR instances. It is called with (true,true) before a
        /// send, (false,true) after a good receive, and (true,false) on close or a failed receive.
        /// </summary>
        public static Action<bool, bool> PacketChangeNotify { get; set; } = null;
        /// <summary>
        /// Also static. It gets a CommunicationPacket from CreatePacket for the same events, and a
        /// bare packet when there is no buffer.
        /// </summary>
        public static Action<CommunicationPacket> PacketChangeNotify_Detailed { get; set; } = null;
        /// <summary>
        /// Socket receive timeout in ms; the constructor overwrites this default.
        /// </summary>
        private readonly int _receiveTimeoutMs = 9000;
        SimpleTcpClientConnector _tcpConnector = null;
        /// <summary>
        /// Set by Pack, Unpack and OpenMainForm, and cleared at the start of each Send. Receive
        /// uses it as the exception message when unpacking fails.
        /// </summary>
        string lastErrorMsg = string.Empty;

        #region Constructor

        /// <summary>
        /// Only stores header fields, with FuncCode starting as READ_WRITE; no connection is made
        /// until Open.
        /// </summary>
        public COMMGR(int driveID, uint pLCIPAddr, int remotePort, int receiveTimeoutMs = 9000)
        {
            FuncCode = (ushort)FCNCode.READ_WRITE;
            DriverID = (ushort)driveID;
            PLCIPAddr = pLCIPAddr;
            RemotePort = (ushort)remotePort;
            // The socket timeout is the caller's value plus 10000 ms, so the default 9000 gives
            // 19000 ms.
            _receiveTimeoutMs = receiveTimeoutMs + 10000;
        }
        #endregion

        #region Properties

        public string Type => "COMMGR";
        public ushort FuncCode { get; set; }
        public ushort DriverID { get; set; }
        public uint PLCIPAddr { get; set; }
        public ushort RemotePort { get; set; }
        public ushort ExceptCode { get; set; }
        public ushort ResponseFuncCode { get; set; }
        public byte[] Data { get; set; }

        public bool IsConnected
        {
            get
            {
                if (_tcpConnector == null) return false;
                return _tcpConnector.IsConnected();
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Creates the connector on first use and connects only when not already connected, so
        /// repeated Open calls reuse the socket. OnOpen runs either way.
        /// </summary>
        public void Open()
        {
            try
            {
                lock (this)
                {
                    if (_tcpConnector == null)
                    {
                        _tcpConnector = new SimpleTcpClientConnector();
                    }
                    if (!_tcpConnector.IsConnected())
                    {
                        // Always the local service endpoint. PLCIPAddr and RemotePort are not used
                        // for the socket; Pack only writes them into READ_WRITE headers.
                        _tcpConnector.Open("127.0.0.1", 8895);
                        _tcpConnector.SetRecvTimeout(_receiveTimeoutMs);
                    }
                }
                OnOpen();
            }
            catch (SocketException)
            {
                // A refused or failed local connection is reported as the service not running.
                throw new CommgrNotStartedException();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Requires a prior Open, because _tcpConnector is null until then. Any exception here is
        /// printed to the console and rethrown.
        /// </summary>
        public void Close()
        {
            try
            {
                lock (this)
                {
                    _tcpConnector.Close();
                    PacketChangeNotify?.Invoke(true, false);
                    PacketChangeNotify_Detailed?.Invoke(CreatePacket(true, null));
                    OnClosed();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// The instance lock is held across the whole close, wait and open sequence, so no Send or
        /// Receive from another thread can run in between. Close and Open re-enter the same lock.
        /// </summary>
        public void ResetConnect()
        {
            lock (this)
            {
                Close();
                Thread.Sleep(100);
                Open();
            }
        }

        /// <summary>
        /// Sends size bytes taken from buffer starting at offset, wrapped in the header for the
        /// current FuncCode. For example, a 10-byte buffer with offset 3 and size 4 sends bytes
        /// 3..6 behind a 10-byte READ_WRITE header, 14 bytes in all.
        /// </summary>
        public void Send(byte[] buffer, int size, int offset = 0)
        {
            lock (this)
            {
                ClearLastError();

                // A null buffer stays null, and Pack then writes the header alone. A size larger
                // than the bytes left after offset makes the writer throw.
                byte[] data = buffer?.Skip(offset).ToArray();
                byte[] sendBuf = Pack(data, size);
                // Listeners hear about the packet before it goes on the wire, so they are notified
                // even when the write itself throws.
                PacketChangeNotify?.Invoke(true, true);
                PacketChangeNotify_Detailed?.Invoke(CreatePacket(true, sendBuf));
                _tcpConnector.Send(sendBuf, sendBuf.Length);
                // OnDataSend gets the caller's original buffer, not the packed bytes.
                OnDataSend(buffer);
            }
        }

        public void Send(byte[] data = null)
        {
            int size = (data != null) ? data.Length : 0;
            Send(data, size, 0);
        }

        /// <summary>
        /// Returns the unpacked payload, or an empty array when the reply carried no data. Unpack
        /// failures propagate as exceptions.
        /// </summary>
        public byte[] Receive()
        {
            byte[] buffer = new byte[0];
            lock (this)
            {
                // Reads at offset 0 and lets the out parameter replace the placeholder array.
                int len = Receive(out buffer, 0, _tcpConnector.GetReceiveBufferSize());
                if (len <= 0) return new byte[0];
            }
            return buffer;
        }

        /// <summary>
        /// Does one socket read, unpacks it, and copies Data into a new array starting at offset,
        /// so the first offset bytes are zero. For example, offset 2 with a 5-byte payload gives a
        /// 7-byte buffer and returns 5.
        /// </summary>
        public int Receive(out byte[] buffer, int offset, int size)
        {
            int receiveCount = 0;
            try
            {
                lock (this)
                {
                    // Sized to the socket's receive buffer. Each call unpacks only what one Read
                    // returned, so a reply split across reads is not joined here.
                    byte[] recvBuf = new byte[_tcpConnector.GetReceiveBufferSize()];
                    receiveCount = _tcpConnector.Recv(recvBuf, size);
                    // Unpack overwrites Data, ResponseFuncCode and lastErrorMsg, and a false
                    // result becomes an exception carrying the error text.
                    bool result = Unpack(recvBuf, receiveCount);
                    if (!result) throw new Exception(GetLastError());
                    // From here the count is the payload length, not the bytes read, because the
                    // 2-byte function code is excluded.
                    receiveCount = Data.Length;
                    buffer = new byte[offset + receiveCount];
                    if (receiveCount > 0)
                        Array.Copy(Data, 0, buffer, offset, receiveCount);
                    PacketChangeNotify?.Invoke(false, true);
                    PacketChangeNotify_Detailed?.Invoke(CreatePacket(false, buffer));
                }
                // Called outside the lock, and only when there is a payload.
                if (receiveCount > 0)
                    OnDataReceived(buffer);
                return receiveCount;
            }
            catch (Exception ex)
            {
                // Any failure, including a timeout or a zero-byte read, is reported as a close and
                // then rethrown with buffer set to null.
                PacketChangeNotify?.Invoke(true, false);
                PacketChangeNotify_Detailed?.Invoke(CreatePacket(true, null));
                Console.WriteLine(ex.ToString());
                buffer = null;
                throw;
            }
        }

        public int Receive(out byte[] buffer, int offset)
        {
            return Receive(out buffer, offset, _tcpConnector.GetReceiveBufferSize());
        }

        /// <summary>
        /// The lock spans both calls so another thread cannot read this request's reply.
        /// </summary>
        public byte[] SendAndReceive(byte[] data)
        {
            lock (this)
            {
                Send(data);
                return Receive();
            }
        }
        /// <summary>
        /// Drains pending replies by calling Receive until one comes back empty. Each Receive
        /// blocks in a socket read, so the loop can also end by an exception (timeout, closed
        /// socket or error reply), which is logged at Debug level and swallowed.
        /// </summary>
        public void ClearBuffer()
        {
            lock (this)
            {
                if (_tcpConnector.GetReceiveBufferSize() == 0) return;
                try
                {
                    // Flush on a NetworkStream does not discard incoming bytes; the Receive loop
                    // below does the draining.
                    _tcpConnector.FlushBuffer();
                    while (Receive().Length != 0)
                    {
                        Thread.Sleep(0);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Write(Level.Debug, ex.ToString());
                }
            }
        }

        public string GetLastError()
        {
            return lastErrorMsg;
        }

        public void SetFunctionCode(ushort functionCode = (ushort)FCNCode.READ_WRITE)
        {
            FuncCode = functionCode;
        }

        /// <summary>
        /// Runs a full connect, notify, reply and disconnect cycle with the NOTIFY_OPEN code, and
        /// reports success as a bool with errors stored in lastErrorMsg. FuncCode stays NOTIFY_OPEN
        /// afterwards, so later Sends pack only the 2-byte code until SetFunctionCode sets
        /// READ_WRITE again.
        /// </summary>
        public bool OpenMainForm()
        {
            ClearLastError();
            try
            {
                Open();
                SetFunctionCode((ushort)FCNCode.NOTIFY_OPEN);
                Send(null);
                Receive();
                Close();
                return true;
            }
            catch (Exception ex)
            {
                Debug.Fail(ex.Message);
                lastErrorMsg = ex.Message;
                Close();
                return false;
            }
        }

        public COMMGR CloneCommunicationParameters()
        {
            // Passes the already adjusted timeout, to which the constructor adds 10000 ms again,
            // so 19000 becomes 29000.
            return new COMMGR(DriverID, PLCIPAddr, RemotePort, _receiveTimeoutMs);
        }

        /// <summary>
        /// Broadcast reception is not offered by this connector, and both broadcast methods always
        /// throw.
        /// </summary>
        public List<(string, byte[])> ReceiveAllBroadcastWithSourceAddress()
        {
            throw new NotSupportedException();
        }

        public List<byte[]> ReceiveAllBroadcast()
        {
            throw new NotSupportedException();
        }

        private void ClearLastError()
        {
            lastErrorMsg = string.Empty;
        }

        /// <summary>
        /// Builds the outgoing frame. A READ_WRITE frame holds the function code, DriverID,
        /// PLCIPAddr and RemotePort, each passed through ReverseBytes (2+2+4+2 = 10 bytes),
        /// followed by dataLen payload bytes. A NOTIFY_OPEN frame holds only the 2-byte code, and
        /// any other FuncCode produces an empty array.
        /// </summary>
        private byte[] Pack(byte[] dataArray = null, int dataLen = 0)
        {
            if (dataLen > COMMGRMaxRWBlock)
            {
                lastErrorMsg = string.Format(CommgrLanguage.ExceededMaxBufferSize, COMMGRMaxRWBlock);
            }
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                byte[] resultArray = null;
                switch ((FCNCode)FuncCode)
                {
                    case FCNCode.READ_WRITE:
                        bw.Write(FuncCode.ReverseBytes());
                        bw.Write(DriverID.ReverseBytes());
                        bw.Write(PLCIPAddr.ReverseBytes());
                        bw.Write(RemotePort.ReverseBytes());

                        // A null array or a non-positive length gives a header-only frame.
                        if (dataArray != null && dataLen > 0)
                            bw.Write(dataArray, 0, dataLen);
                        break;
                    case FCNCode.NOTIFY_OPEN:
                        bw.Write(FuncCode.ReverseBytes());
                        break;
                }
                resultArray = ms.ToArray();
                return resultArray;
            }
        }

        /// <summary>
        /// Parses a reply of dataLen bytes whose first 2 bytes are the response function code,
        /// passed through ReverseBytes. For READ_WRITE, TIMEOUT and NOTIFY_OPEN the rest becomes
        /// Data and the result is true, so 7 bytes read gives 5 bytes of Data. Any other code is an
        /// error reply: it returns false with lastErrorMsg set and leaves Data unchanged.
        /// </summary>
        private bool Unpack(byte[] dataArray, int dataLen)
        {
            lastErrorMsg = string.Empty;

            // No byte read means the service sent nothing (it closed the connection).
            if (dataArray == null || dataLen < 1)
            {
                lastErrorMsg = CommgrLanguage.NoResponseFromCommgr;
                return false;
            }
            // Exactly one byte was read, too few for the function code.
            if (dataLen < 2)
            {
                lastErrorMsg = CommgrLanguage.NotEnoughData;
                return false;
            }

            #region ResponseFuncCode 與 Data
            // The stream spans the whole array, but only dataLen - 2 bytes after the code are
            // read, so unused trailing buffer bytes are ignored.
            using (MemoryStream ms = new MemoryStream(dataArray))
            using (BinaryReader br = new BinaryReader(ms))
            {
                ResponseFuncCode = br.ReadUInt16().ReverseBytes();
                switch (ResponseFuncCode)
                {
                    case (ushort)FCNCode.READ_WRITE:
                    case (ushort)FCNCode.TIMEOUT:
                    case (ushort)FCNCode.NOTIFY_OPEN:
                        {
                            int length = dataLen - 2;
                            Data = br.ReadBytes(length);
                        }
                        break;
                    default:
                        {
                            // The error code is taken from bytes 3 and 4 in machine byte order,
                            // without ReverseBytes.
                            ExceptCode = BitConverter.ToUInt16(dataArray, 3);
                            string exceptionAddedString = string.Empty;
                            switch (ExceptCode)
                            {
                                case 0x0001:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x01;
                                    break;
                                case 0x0002:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x02;
                                    break;
                                case 0x0003:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x03;
                                    break;
                                case 0x0004:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x04;
                                    break;
                                case 0x0005:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x05;
                                    break;
                                case 0x0006:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x06;
                                    break;
                                case 0x0007:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x07;
                                    break;
                                case 0x0008:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x08;
                                    break;
                                case 0x0009:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x09;
                                    break;
                                case 0x000A:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x0A;
                                    break;
                                case 0x000B:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x0B;
                                    break;
                                case 0x000C:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x0C;
                                    break;
                                case 0x000D:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x0D;
                                    break;
                                case 0x000E:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x0E;
                                    break;
                                case 0x000F:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x0F;
                                    break;
                                case 0x0010:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x10;
                                    break;
                                case 0x0011:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x11;
                                    break;
                                case 0x0012:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x12;
                                    break;
                                case 0x0013:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x13;
                                    break;
                                case 0x0014:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x14;
                                    break;
                                case 0x0015:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x15;
                                    break;
                                case 0x0016:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x16;
                                    break;
                                case 0x0017:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x17;
                                    break;
                                case 0x0018:
                                    exceptionAddedString = CommgrLanguage.ExceptionCode0x18;
                                    break;
                                default:
                                    // Codes outside 1..0x18 are shown in 16# hex notation, so
                                    // 0x0025 becomes 16#0025.
                                    string errorCodeString = $"16#{ExceptCode:X4}";
                                    exceptionAddedString = string.Format(CommgrLanguage.ExceptionCodeUnknown_Format, errorCodeString);
                                    break;
                            }
                            lastErrorMsg = string.Format(CommgrLanguage.ThrowedError_Format, exceptionAddedString);
                            return false;
                        }
                }
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Builds the notification record. A null buffer returns a packet with defaults only.
        /// Otherwise the buffer is copied and labels and payload are filled in by driver type; for
        /// outgoing frames on most types the header is stripped so Data holds only the payload.
        /// </summary>
        private CommunicationPacket CreatePacket(bool isSend, byte[] buffer)
        {
            CommunicationPacket CP = new CommunicationPacket();

            if (buffer == null) return CP;
            byte[] pureData = new byte[buffer.Length];
            Array.Copy(buffer, pureData, buffer.Length);

            // The driver type comes from CommgrSetInfo by DriverID and decides how source and
            // destination are labelled.
            CommgrSetInfo.GetDriverType(DriverID, out var tempDriverType);
            if (tempDriverType == CommgrSetInfo.DriverInterface.ETHERNET)
            {
                if (isSend)
                {
                    CP.SourceIP = PLCIPAddr.ToIpAddressString();

                    // Running the reply parser on the outgoing frame makes Data everything after
                    // the 2-byte function code, and also overwrites ResponseFuncCode and
                    // lastErrorMsg.
                    Unpack(pureData, pureData.Length);

                    byte[] t3 = new byte[Data.Length];
                    Data.CopyTo(t3, 0);
                    if (t3.Length >= 6)
                    {
                        // Data starts with DriverID (2 bytes), so indices 2..5 are the PLCIPAddr
                        // bytes as Pack wrote them, joined as a dotted address.
                        string targetIP = t3[2] + "." + t3[3] + "." + t3[4] + "." + t3[5];
                        CP.DestinationIP = targetIP;
                    }

                    // Drops the 10-byte READ_WRITE header (2+2+4+2); a 2-byte NOTIFY_OPEN frame
                    // leaves an empty array.
                    pureData = pureData.Skip(10).ToArray();
                }
                else
                {
                    CP.SourceIP = "123.456.789";
                    CP.DestinationIP = PLCIPAddr.ToIpAddressString();
                }
            }
            else if ((int)tempDriverType == 999)
            {
                // This driver type only gets port labels, and its data is kept unstripped.
                CommgrSetInfo.GetPortNumber(DriverID, out var portNumber);
                CP.SourceIP = $"COM{portNumber}";
                CP.DestinationIP = $"COM{portNumber}";
            }
            else
            {
                // Every remaining driver type is labelled by COM port. Outgoing frames are
                // unpacked and stripped as in the Ethernet case, and the address from the header
                // replaces the destination label.
                CommgrSetInfo.GetPortNumber(DriverID, out var portNumber);
                CP.SourceIP = $"COM{portNumber}";
                CP.DestinationIP = $"COM{portNumber}";
                if (isSend)
                {
                    Unpack(pureData, pureData.Length);
                    byte[] t3 = new byte[Data.Length];
                    Data.CopyTo(t3, 0);
                    if (t3.Length >= 6)
                    {
                        string targetIP = t3[2] + "." + t3[3] + "." + t3[4] + "." + t3[5];
                        CP.DestinationIP = targetIP;
                    }

                    pureData = pureData.Skip(10).ToArray();
                }
            }


            string driverName = string.Empty;
            CommgrSetInfo.GetDriverNameByDriverId(DriverID, ref driverName);
            CP.DriverName = driverName;
            // Stamped when the packet is built, which for sends is before the write.
            CP.Time = DateTime.Now;
            CP.Data = pureData;
            CP.IsSend = isSend;

            return CP;
        }

        #endregion
    }
}

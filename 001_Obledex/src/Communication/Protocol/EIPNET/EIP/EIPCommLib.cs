using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;

namespace Obledex.Communication.Protocol.EIPNET.EIP
{
    /// <summary>
    /// One EtherNet/IP session with a device: its TCP link, session handle and the connection
    /// that ForwardOpen made.
    /// </summary>
    public class SessionInfo
    {
        public TcpClient Client;
        public uint SessionHandle;
        public uint O2T_ConnectionId;
        public uint T2O_ConnectionId;
        public ushort ConnectionSerialNumber;
        public ushort VendorId = 0x0001;
        public uint OriginatorSerialNumber = 0x12345678;
    }

    /// <summary>
    /// A reply: the encapsulation header fields and EncapsData, the bytes after the 24-byte header.
    /// </summary>
    public class EncapsReply
    {
        public uint SessionHandle;
        public uint Status;
        public byte[] EncapsData;
    }

    /// <summary>
    /// Explicit messaging over the EtherNet/IP encapsulation (TCP 44818, little-endian): register a
    /// session, open a class 3 connection to the Message Router, set the TCP/IP object's address
    /// mode over it, close it again. A call on a session without a link does nothing, or returns
    /// null.
    /// </summary>
    public class EIPCommLib
    {
        public const int Port = 44818;
        private const ushort RegisterSessionCmd = 0x0065, UnRegisterSessionCmd = 0x0066, SendRRDataCmd = 0x006F, SendUnitDataCmd = 0x0070;
        private static readonly byte[] ConnectionManagerPath = { 0x20, 0x06, 0x24, 0x01 };
        private static readonly byte[] MessageRouterPath = { 0x20, 0x02, 0x24, 0x01 };
        private static ushort connectionSerial = (ushort)Environment.TickCount;

        public int Timeout_ms = 2000;

        public void RegisterSession(ref SessionInfo info, string ip)
        {
            try
            {
                info.Client = new TcpClient();
                if (!info.Client.ConnectAsync(ip, Port).Wait(Timeout_ms))
                {
                    throw new SocketException((int)SocketError.TimedOut);
                }
                info.Client.ReceiveTimeout = Timeout_ms;
                // Protocol version 1, no options.
                EncapsReply reply = this.Send(info, RegisterSessionCmd, new byte[] { 1, 0, 0, 0 });
                if (reply == null || reply.Status != 0)
                {
                    throw new IOException("RegisterSession refused");
                }
                info.SessionHandle = reply.SessionHandle;
            }
            catch (Exception)
            {
                this.Close(info);
            }
        }

        /// <summary>
        /// Opens the connection; o2tConnectionId is the O->T id proposed, which the device may
        /// replace with its own.
        /// </summary>
        public void ForwardOpen(ref SessionInfo info, uint o2tConnectionId)
        {
            if (info.Client == null)
            {
                return;
            }
            info.ConnectionSerialNumber = connectionSerial++;
            info.T2O_ConnectionId = (uint)Environment.TickCount;
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write((byte)0x0A);                    // priority / time tick
            w.Write((byte)0x0E);                    // timeout ticks
            w.Write(o2tConnectionId);
            w.Write(info.T2O_ConnectionId);
            w.Write(info.ConnectionSerialNumber);
            w.Write(info.VendorId);
            w.Write(info.OriginatorSerialNumber);
            w.Write(new byte[] { 0, 0, 0, 0 });     // timeout multiplier, reserved
            w.Write((uint)2000000);                 // O->T RPI (us)
            w.Write((ushort)0x43F4);                // O->T parameters: point to point, 500 bytes
            w.Write((uint)2000000);                 // T->O RPI
            w.Write((ushort)0x43F4);
            w.Write((byte)0xA3);                    // class 3, application trigger
            w.Write((byte)(MessageRouterPath.Length / 2));
            w.Write(MessageRouterPath);
            byte[] reply = this.UnconnectedRequest(info, 0x54, m.ToArray());
            if (reply != null && reply.Length >= 8)
            {
                info.O2T_ConnectionId = BitConverter.ToUInt32(reply, 0);
                info.T2O_ConnectionId = BitConverter.ToUInt32(reply, 4);
            }
        }

        /// <summary>
        /// Set_Attribute_Single of attribute 3 (configuration control) of TCP/IP object instance
        /// port, sent on the connection with sequence count seq. EncapsData[24] of the reply is the
        /// CIP general status.
        /// </summary>
        public EncapsReply SetIPMode(SessionInfo info, int seq, int port, byte[] mode)
        {
            if (info.Client == null)
            {
                return null;
            }
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write((ushort)seq);
            w.Write(new byte[] { 0x10, 3, 0x20, 0xF5, 0x24, (byte)port, 0x30, 0x03 });
            w.Write(mode);
            EncapsReply reply = this.Send(info, SendUnitDataCmd, 0,
                new CommonPacket.Item { TypeId = 0x00A1, Data = BitConverter.GetBytes(info.O2T_ConnectionId) },
                new CommonPacket.Item { TypeId = 0x00B1, Data = m.ToArray() });
            return reply != null && reply.EncapsData.Length > 24 ? reply : null;
        }

        public void ForwardClose(ref SessionInfo info)
        {
            if (info.Client == null)
            {
                return;
            }
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write((byte)0x0A);
            w.Write((byte)0x0E);
            w.Write(info.ConnectionSerialNumber);
            w.Write(info.VendorId);
            w.Write(info.OriginatorSerialNumber);
            w.Write((byte)(MessageRouterPath.Length / 2));
            w.Write((byte)0);
            w.Write(MessageRouterPath);
            this.UnconnectedRequest(info, 0x4E, m.ToArray());
        }

        public void UnregisterSession(ref SessionInfo info)
        {
            if (info.Client == null)
            {
                return;
            }
            try
            {
                byte[] header = Header(UnRegisterSessionCmd, 0, info.SessionHandle);
                info.Client.GetStream().Write(header, 0, header.Length);
            }
            catch (Exception)
            {
            }
            this.Close(info);
        }

        private void Close(SessionInfo info)
        {
            if (info.Client != null)
            {
                info.Client.Close();
            }
            info.Client = null;
        }

        /// <summary>
        /// Sends a Connection Manager service by SendRRData and returns the reply's service data, or
        /// null when the device fails it.
        /// </summary>
        private byte[] UnconnectedRequest(SessionInfo info, byte service, byte[] data)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write(service);
            w.Write((byte)(ConnectionManagerPath.Length / 2));
            w.Write(ConnectionManagerPath);
            w.Write(data);
            EncapsReply reply = this.Send(info, SendRRDataCmd, 10,
                new CommonPacket.Item { TypeId = 0x0000 }, new CommonPacket.Item { TypeId = 0x00B2, Data = m.ToArray() });
            try
            {
                // The reply item: service, reserved, general status, additional status size (words).
                EncapsUnitData unitData = new EncapsUnitData();
                int end;
                unitData.Expand(reply.EncapsData, 0, out end);
                byte[] item = unitData.CPF.Items[1].Data;
                return item[2] == 0 ? item.Skip(4 + 2 * item[3]).ToArray() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends command with an interface handle, timeout and the items in the common packet format.
        /// </summary>
        private EncapsReply Send(SessionInfo info, ushort command, ushort timeout, params CommonPacket.Item[] items)
        {
            EncapsUnitData unitData = new EncapsUnitData { Timeout = timeout, CPF = new CommonPacket() };
            unitData.CPF.Items.AddRange(items);
            return this.Send(info, command, unitData.Pack());
        }

        private EncapsReply Send(SessionInfo info, ushort command, byte[] data)
        {
            try
            {
                NetworkStream stream = info.Client.GetStream();
                byte[] header = Header(command, data.Length, info.SessionHandle);
                stream.Write(header, 0, header.Length);
                stream.Write(data, 0, data.Length);
                byte[] replyHeader = ReadExactly(stream, 24);
                EncapsReply reply = new EncapsReply();
                reply.SessionHandle = BitConverter.ToUInt32(replyHeader, 4);
                reply.Status = BitConverter.ToUInt32(replyHeader, 8);
                reply.EncapsData = ReadExactly(stream, BitConverter.ToUInt16(replyHeader, 2));
                return reply;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static byte[] Header(ushort command, int length, uint session)
        {
            byte[] header = new byte[24];
            BitConverter.GetBytes(command).CopyTo(header, 0);
            BitConverter.GetBytes((ushort)length).CopyTo(header, 2);
            BitConverter.GetBytes(session).CopyTo(header, 4);
            return header;
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("connection closed");
                }
                read += n;
            }
            return buffer;
        }
    }
}

// Stand-in for a network device that answers EZConfig (003's EzPacketFactory, 007's EzConfig) over
// UDP: it listens on a port (several instances may share it and all get each broadcast) and
// answers the asker. A request is a 36-byte header (big-endian: product id, version, connection
// number u32, operate code @8, MAC @10, appended index @16, authenticate enable, password @20,
// ...), a write adds the 64-byte basic frame (modified flag u32, device id 32 bytes @4, IP @36,
// mask @40, gateway @44, password @48, password2 @52, language @56, DHCP @58, Modbus @60).
// Scan is answered by every device; the other commands only by the one whose MAC the header
// names. Authenticate and write need the device password in the header, else the reply carries
// operate code 0x0100 (wrong password). Replies echo the header with the reply operate code and
// the device's MAC, followed by the basic frame of the device's settings (passwords left zero).
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Obledex.PLC.Common.Communication.Protocol.EZConfig;

namespace Obledex.Stubs
{
    public class EzConfigDevice
    {
        private const ushort WrongPassword = 0x0100;
        private const int HeaderSize = 36, FrameSize = 64;
        private UdpClient udpClient;

        public EzConfigDevice(byte[] mac, string ip)
        {
            Mac = mac;
            Array.Copy(Encoding.ASCII.GetBytes("EZ-DEVICE"), 0, Frame, 4, 9);
            SetAddress(36, ip);
            SetAddress(40, "255.255.255.0");
        }

        private byte[] Mac { get; }

        public byte[] Password { get; set; } = Encoding.ASCII.GetBytes("1234");

        /// <summary>The device's settings as a basic frame (the passwords are not kept here).</summary>
        private byte[] Frame { get; } = new byte[FrameSize];

        public string IpAddress => new IPAddress(Frame.Skip(36).Take(4).ToArray()).ToString();

        public void Start(int port)
        {
            udpClient = new UdpClient { ExclusiveAddressUse = false };
            udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, port));
            new Thread(ReceiveLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            udpClient.Close();
        }

        private void ReceiveLoop()
        {
            try
            {
                while (true)
                {
                    var asker = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = udpClient.Receive(ref asker);
                    byte[] reply = Answer(request);
                    if (reply != null) udpClient.Send(reply, reply.Length, asker);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>Answers one request, or null when it is not for this device.</summary>
        private byte[] Answer(byte[] request)
        {
            if (request.Length < HeaderSize) return null;
            var kind = (PacketKind)((request[8] << 8) | request[9]);
            bool forMe = request.Skip(10).Take(6).SequenceEqual(Mac);
            bool passwordOk = request.Skip(20).Take(4).SequenceEqual(Password);
            switch (kind)
            {
                case PacketKind.SCAN_DOWN_CMD:
                    return Reply(request, (ushort)PacketKind.SCAN_UP_CMD);
                case PacketKind.READ_DOWN_CMD when forMe:
                    return Reply(request, (ushort)PacketKind.READ_UP_CMD);
                case PacketKind.AUTHENTICATE_CMD when forMe:
                    return Reply(request, passwordOk ? (ushort)PacketKind.AUTHENTICATE_CMD : WrongPassword);
                case PacketKind.WRITE_DOWN_CMD when forMe && request.Length >= HeaderSize + FrameSize:
                    if (!passwordOk) return Reply(request, WrongPassword);
                    Array.Copy(request, HeaderSize, Frame, 0, FrameSize);
                    Array.Clear(Frame, 48, 8);
                    return Reply(request, (ushort)PacketKind.WRITE_UP_CMD);
                default:
                    return null;
            }
        }

        private byte[] Reply(byte[] request, ushort operateCode)
        {
            byte[] header = request.Take(HeaderSize).ToArray();
            header[8] = (byte)(operateCode >> 8);
            header[9] = (byte)operateCode;
            Array.Copy(Mac, 0, header, 10, 6);
            Array.Clear(header, 20, 4);
            return operateCode == WrongPassword ? header : header.Concat(Frame).ToArray();
        }

        private void SetAddress(int offset, string address)
        {
            Array.Copy(IPAddress.Parse(address).GetAddressBytes(), 0, Frame, offset, 4);
        }
    }
}

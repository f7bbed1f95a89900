// Stand-in for the communication-manager service (COMMGR) that 003's COMMGR link talks to on
// 127.0.0.1:8895. Frames (big-endian): u16 function code (FCNCode), then for READ_WRITE u16 driver
// id, u32 device IP, u16 device port and the payload (unit id + PDU). NOTIFY_OPEN is echoed. A
// READ_WRITE payload is sent to the device as Modbus TCP (every driver id is treated as an Ethernet
// driver) and its reply (unit id + PDU) comes back after READ_WRITE; TIMEOUT alone when the device
// does not answer in time. Errors: u16 (0x8000 | request code), one zero byte, u16 error code
// little-endian: 0x01 unknown function code, 0x05 no device at the address, 0x06 device closed the
// connection, 0x08 frame too short, 0x09 payload over 1500 bytes. WriteDriverInfo writes the
// service's DriverInfo.dri (read by 006's CommgrSetInfo) listing one Ethernet driver (id 1) whose
// target is a device on 127.0.0.1.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Obledex.PLC.Common.Communication.Connector;

namespace Obledex.Stubs
{
    public class CommManagerService
    {
        private const int MaxPayload = 1500;
        private TcpListener listener;
        private int deviceTimeoutMs;
        private ushort transactionId;

        /// <summary>The port listened on (the one chosen when Start was given 0).</summary>
        public int Port { get; private set; }

        /// <summary>NOTIFY_OPEN frames answered so far.</summary>
        public int NotifyOpenCount { get; private set; }

        public void Start(int port = 8895, int deviceTimeoutMs = 3000)
        {
            this.deviceTimeoutMs = deviceTimeoutMs;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { } // listener stopped
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[65536];
                int length;
                while ((length = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    byte[] reply = Answer(buffer.Take(length).ToArray());
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            client.Close();
        }

        /// <summary>Answers one frame of the COMMGR link.</summary>
        private byte[] Answer(byte[] frame)
        {
            if (frame.Length < 2) return Error(0, 0x08);
            ushort function = (ushort)((frame[0] << 8) | frame[1]);
            switch ((FCNCode)function)
            {
                case FCNCode.NOTIFY_OPEN:
                    NotifyOpenCount++;
                    return Code(FCNCode.NOTIFY_OPEN);
                case FCNCode.READ_WRITE:
                    if (frame.Length < 10) return Error(function, 0x08);
                    if (frame.Length - 10 > MaxPayload) return Error(function, 0x09);
                    var address = new IPAddress(frame.Skip(4).Take(4).ToArray());
                    int port = (frame[8] << 8) | frame[9];
                    return Forward(function, address, port, frame.Skip(10).ToArray());
                default:
                    return Error(function, 0x01);
            }
        }

        private byte[] Forward(ushort function, IPAddress address, int port, byte[] payload)
        {
            using (var device = new TcpClient())
            {
                try
                {
                    device.Connect(address, port);
                }
                catch (SocketException)
                {
                    return Error(function, 0x05);
                }

                transactionId++;
                byte[] header = { (byte)(transactionId >> 8), (byte)transactionId, 0, 0, (byte)(payload.Length >> 8), (byte)payload.Length };
                NetworkStream stream = device.GetStream();
                stream.Write(header.Concat(payload).ToArray(), 0, header.Length + payload.Length);
                device.ReceiveTimeout = deviceTimeoutMs;
                try
                {
                    byte[] reply = new byte[65536];
                    int length = stream.Read(reply, 0, reply.Length);
                    if (length < 6) return Error(function, 0x06);
                    return Code(FCNCode.READ_WRITE).Concat(reply.Skip(6).Take(length - 6)).ToArray();
                }
                catch (IOException)
                {
                    return Code(FCNCode.TIMEOUT);
                }
            }
        }

        /// <summary>Writes DriverInfo.dri where CommgrSetInfo looks for it; returns its path.</summary>
        public static string WriteDriverInfo(int devicePort, int deviceTimeoutMs = 3000)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obledex Industrial Automation", "COMMGR");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "DriverInfo.dri");
            File.WriteAllText(path,
                "<DriverInfo>\n" +
                $"  <Driver DriverID=\"1\" DriverName=\"Ethernet\" CommInterface=\"3\" TimeOutInterval=\"{deviceTimeoutMs}\" TimeOutRetryTime=\"1\">\n" +
                "    <NetInfo EthCardName=\"lo\" MACAddr=\"00-00-00-00-00-00\" LocalIPAddr=\"127.0.0.1\">\n" +
                $"      <Remote RemoteIPAddr=\"127.0.0.1\" RemotePort=\"{devicePort}\" RemoteComment=\"device stand-in\" RemoteDeviceTypeStr=\"PLC\" />\n" +
                "    </NetInfo>\n" +
                "  </Driver>\n" +
                "</DriverInfo>\n");
            return path;
        }

        private static byte[] Code(FCNCode code)
        {
            return new[] { (byte)((ushort)code >> 8), (byte)code };
        }

        private static byte[] Error(ushort request, ushort error)
        {
            ushort function = (ushort)(0x8000 | request);
            return new[] { (byte)(function >> 8), (byte)function, (byte)0, (byte)error, (byte)(error >> 8) };
        }
    }
}

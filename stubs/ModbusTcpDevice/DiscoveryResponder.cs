// Stand-in for the devices that answer the LAN discovery of IPScanViewFunction: listens on a UDP
// port and answers a Modbus TCP framed read device identification request (0x2B/0x0E) from a
// loopback asker with the identification of its ModbusTcpDevice, sent back to the asker.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Obledex.Stubs
{
    public class DiscoveryResponder
    {
        private readonly ModbusTcpDevice device;
        private UdpClient udpClient;

        public DiscoveryResponder(ModbusTcpDevice device)
        {
            this.device = device;
        }

        /// <summary>Datagrams answered so far.</summary>
        public int Answered { get; private set; }

        /// <summary>Listens on every address of this machine (for the 127.0.0.255 broadcast).</summary>
        public void Start(int port)
        {
            udpClient = new UdpClient(new IPEndPoint(IPAddress.Any, port));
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
                    IPEndPoint asker = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = udpClient.Receive(ref asker);
                    if (request.Length < 11 || request[7] != 0x2B || !IPAddress.IsLoopback(asker.Address)) continue;
                    byte[] frame = new byte[request.Length - 6];
                    Array.Copy(request, 6, frame, 0, frame.Length);
                    byte[] reply = device.Identify(frame);
                    byte[] adu = new byte[6 + reply.Length];
                    Array.Copy(request, adu, 4);
                    adu[4] = (byte)(reply.Length >> 8);
                    adu[5] = (byte)reply.Length;
                    Array.Copy(reply, 0, adu, 6, reply.Length);
                    udpClient.Send(adu, adu.Length, asker);
                    Answered++;
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }
    }
}

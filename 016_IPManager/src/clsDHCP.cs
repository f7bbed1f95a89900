using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IPManager
{
    /// <summary>
    /// Message types of option 53 (RFC 2132); BOOTPREPLY is a plain BOOTP reply, which has none.
    /// </summary>
    public enum DHCPMsgType
    {
        BOOTPREPLY = 0,
        DHCPDISCOVER = 1,
        DHCPOFFER = 2,
        DHCPREQUEST = 3,
        DHCPACK = 5,
    }

    /// <summary>
    /// A request as received, and in dData what the reply to it hands out.
    /// </summary>
    public class cDHCPStruct
    {
        public class DHCPData
        {
            public string IPAddr = "0.0.0.0";
            public string MyIP = "0.0.0.0";
            public string SubnetMask = "0.0.0.0";
            public string Router = "0.0.0.0";
            public string PrimaryDNS = "0.0.0.0";
            public string SecondDNS = "0.0.0.0";
            public string DomainName = "";
            public uint LeaseTime;
        }

        public byte[] Request;
        public DHCPData dData = new DHCPData();
    }

    /// <summary>
    /// The DHCP/BOOTP server (RFC 2131, RFC 951). StartDHCPServer reads requests on UDP 67 until
    /// Dispose closes the sockets, and raises Announced for a DISCOVER, Request for a REQUEST and
    /// BootpRequest for a BOOTP request on its own thread, with the client's MAC as 12 upper-case
    /// hex digits. Replies are broadcast to port 68 from the adapter's address.
    /// </summary>
    public class clsDHCP : IDisposable
    {
        public delegate void AnnouncedEventHandler(cDHCPStruct d_DHCP, string MacId);
        public delegate void RequestEventHandler(cDHCPStruct d_DHCP, string MacId);

        public event AnnouncedEventHandler Announced;
        public event RequestEventHandler Request;
        public event RequestEventHandler BootpRequest;

        private const int ServerPort = 67;
        private const int ClientPort = 68;
        private static readonly byte[] MagicCookie = { 99, 130, 83, 99 };
        private readonly IPAddress adapterIP;
        // Broadcasts reach only a socket bound to any address, while one bound to the adapter's
        // address makes its broadcasts leave by that adapter.
        private readonly Socket receiver;
        private readonly Socket sender;

        public clsDHCP(string adapterIP)
        {
            this.adapterIP = IPAddress.Parse(adapterIP);
            this.receiver = OpenSocket(IPAddress.Any);
            this.sender = OpenSocket(this.adapterIP);
        }

        private static Socket OpenSocket(IPAddress address)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.EnableBroadcast = true;
            socket.Bind(new IPEndPoint(address, ServerPort));
            return socket;
        }

        public void StartDHCPServer()
        {
            byte[] buffer = new byte[1500];
            while (true)
            {
                int length;
                try
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    length = this.receiver.ReceiveFrom(buffer, ref from);
                }
                catch (Exception)
                {
                    return;
                }
                this.HandleRequest(buffer.Take(length).ToArray());
            }
        }

        private void HandleRequest(byte[] packet)
        {
            // op 1 (BOOTREQUEST) and a 6-byte hardware address; 236 bytes before the options.
            if (packet.Length < 236 || packet[0] != 1 || packet[2] != 6)
            {
                return;
            }
            cDHCPStruct d = new cDHCPStruct { Request = packet };
            string macId = BitConverter.ToString(packet, 28, 6).Replace("-", "");
            Dictionary<byte, byte[]> options = ReadOptions(packet);
            if (!options.ContainsKey(53))
            {
                this.BootpRequest?.Invoke(d, macId);
            }
            else if (options[53][0] == (byte)DHCPMsgType.DHCPDISCOVER)
            {
                this.Announced?.Invoke(d, macId);
            }
            // A REQUEST naming another server tells that the client took that server's offer.
            else if (options[53][0] == (byte)DHCPMsgType.DHCPREQUEST && (!options.ContainsKey(54) || new IPAddress(options[54]).Equals(this.adapterIP)))
            {
                this.Request?.Invoke(d, macId);
            }
        }

        private static Dictionary<byte, byte[]> ReadOptions(byte[] packet)
        {
            Dictionary<byte, byte[]> options = new Dictionary<byte, byte[]>();
            if (packet.Length < 240 || !packet.Skip(236).Take(4).SequenceEqual(MagicCookie))
            {
                return options;
            }
            for (int i = 240; i < packet.Length && packet[i] != 255;)
            {
                if (packet[i] == 0)
                {
                    i++;
                    continue;
                }
                if (i + 1 >= packet.Length || i + 2 + packet[i + 1] > packet.Length)
                {
                    break;
                }
                options[packet[i]] = packet.Skip(i + 2).Take(packet[i + 1]).ToArray();
                i += 2 + packet[i + 1];
            }
            return options;
        }

        /// <summary>
        /// Answers the request in d with type: yiaddr is dData.IPAddr; a DHCP reply carries options
        /// 53, 54, 51, 1, 3, 6 and 15, a BOOTP reply 1, 3, 6 and 15. An unset router, DNS or
        /// domain is left out.
        /// </summary>
        public void SendDHCPMessage(DHCPMsgType type, cDHCPStruct d)
        {
            byte[] request = d.Request;
            List<byte> reply = new List<byte> { 2, request[1], request[2], 0 };
            reply.AddRange(request.Skip(4).Take(4));                    // xid
            reply.AddRange(new byte[2]);                                // secs
            reply.AddRange(request.Skip(10).Take(2));                   // flags
            reply.AddRange(type == DHCPMsgType.DHCPACK ? request.Skip(12).Take(4) : new byte[4]); // ciaddr
            reply.AddRange(IPAddress.Parse(d.dData.IPAddr).GetAddressBytes());   // yiaddr
            reply.AddRange(IPAddress.Parse(d.dData.MyIP).GetAddressBytes());     // siaddr
            reply.AddRange(request.Skip(24).Take(4));                   // giaddr
            reply.AddRange(request.Skip(28).Take(16));                  // chaddr
            reply.AddRange(new byte[192]);                              // sname, file
            reply.AddRange(MagicCookie);
            if (type != DHCPMsgType.BOOTPREPLY)
            {
                AddOption(reply, 53, new byte[] { (byte)type });
                AddOption(reply, 54, IPAddress.Parse(d.dData.MyIP).GetAddressBytes());
                AddOption(reply, 51, BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)d.dData.LeaseTime)));
            }
            AddOption(reply, 1, IPAddress.Parse(d.dData.SubnetMask).GetAddressBytes());
            if (d.dData.Router != "0.0.0.0")
            {
                AddOption(reply, 3, IPAddress.Parse(d.dData.Router).GetAddressBytes());
            }
            byte[] dns = new[] { d.dData.PrimaryDNS, d.dData.SecondDNS }.Where(x => x != "0.0.0.0")
                .SelectMany(x => IPAddress.Parse(x).GetAddressBytes()).ToArray();
            if (dns.Length > 0)
            {
                AddOption(reply, 6, dns);
            }
            if (!string.IsNullOrEmpty(d.dData.DomainName))
            {
                AddOption(reply, 15, Encoding.ASCII.GetBytes(d.dData.DomainName));
            }
            reply.Add(255);
            // BOOTP clients expect at least the 300 bytes of the RFC 951 message.
            while (reply.Count < 300)
            {
                reply.Add(0);
            }
            this.sender.SendTo(reply.ToArray(), new IPEndPoint(IPAddress.Broadcast, ClientPort));
        }

        private static void AddOption(List<byte> reply, byte code, byte[] value)
        {
            reply.Add(code);
            reply.Add((byte)value.Length);
            reply.AddRange(value);
        }

        public void Dispose()
        {
            this.receiver.Close();
            this.sender.Close();
        }
    }
}

// Stand-in for a device's DHCP/BOOTP client (for 016 IPManager). Usage:
//   DhcpClient.exe discover|request|bootp MAC LOCAL_IP [SECONDS]
// Broadcasts one DISCOVER, REQUEST or BOOTP request for MAC (12 hex digits) to port 67, sent from
// LOCAL_IP (which picks the adapter), and prints the first reply with its xid: its type, yiaddr,
// siaddr and options. Exit 0 on a reply, 1 when none comes within SECONDS (default 5).
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    static int Main(string[] args)
    {
        string mode = args[0];
        byte[] mac = Enumerable.Range(0, 6).Select(i => Convert.ToByte(args[1].Substring(2 * i, 2), 16)).ToArray();
        int seconds = args.Length > 3 ? int.Parse(args[3]) : 5;
        byte[] packet = new byte[300];
        packet[0] = 1;                                  // BOOTREQUEST
        packet[1] = 1;                                  // Ethernet
        packet[2] = 6;
        byte[] xid = BitConverter.GetBytes(new Random().Next());
        xid.CopyTo(packet, 4);
        packet[10] = 0x80;                              // broadcast flag
        mac.CopyTo(packet, 28);
        new byte[] { 99, 130, 83, 99 }.CopyTo(packet, 236);
        int n = 240;
        if (mode != "bootp")
        {
            // A REQUEST here carries neither a requested address (option 50) nor a server
            // identifier (option 54), unlike a real DHCP client, which sends one of them.
            packet[n++] = 53; packet[n++] = 1; packet[n++] = (byte)(mode == "discover" ? 1 : 3);
            packet[n++] = 55; packet[n++] = 4; packet[n++] = 1; packet[n++] = 3; packet[n++] = 6; packet[n++] = 15;
        }
        packet[n] = 255;

        Socket receiver = Open(IPAddress.Any);
        Socket sender = Open(IPAddress.Parse(args[2]));
        sender.SendTo(packet, new IPEndPoint(IPAddress.Broadcast, 67));
        Console.WriteLine("sent " + mode + " for " + args[1]);
        receiver.ReceiveTimeout = seconds * 1000;
        byte[] buffer = new byte[1500];
        DateTime end = DateTime.Now.AddSeconds(seconds);
        try
        {
            while (DateTime.Now < end)
            {
                int length = receiver.Receive(buffer);
                if (length >= 240 && buffer[0] == 2 && buffer.Skip(4).Take(4).SequenceEqual(xid))
                {
                    Print(buffer, length);
                    return 0;
                }
            }
        }
        catch (SocketException)
        {
        }
        Console.WriteLine("no reply");
        return 1;
    }

    static Socket Open(IPAddress address)
    {
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        socket.EnableBroadcast = true;
        socket.Bind(new IPEndPoint(address, 68));
        return socket;
    }

    static void Print(byte[] p, int length)
    {
        string[] types = { "BOOTP reply", "DISCOVER", "OFFER", "REQUEST", "DECLINE", "ACK", "NAK", "RELEASE", "INFORM" };
        string type = types[0];
        StringBuilder options = new StringBuilder();
        for (int i = 240; i < length && p[i] != 255; i += p[i] == 0 ? 1 : 2 + p[i + 1])
        {
            if (p[i] == 0)
            {
                continue;
            }
            byte[] v = p.Skip(i + 2).Take(p[i + 1]).ToArray();
            switch (p[i])
            {
                case 53: type = types[v[0]]; break;
                case 54: options.AppendLine("server " + new IPAddress(v)); break;
                case 51: options.AppendLine("lease " + (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(v, 0))); break;
                case 1: options.AppendLine("mask " + new IPAddress(v)); break;
                case 3: options.AppendLine("router " + new IPAddress(v)); break;
                case 6: options.AppendLine("dns " + string.Join(" ", Enumerable.Range(0, v.Length / 4).Select(k => new IPAddress(v.Skip(4 * k).Take(4).ToArray())))); break;
                case 15: options.AppendLine("domain " + Encoding.ASCII.GetString(v)); break;
                default: options.AppendLine("option " + p[i] + " " + BitConverter.ToString(v)); break;
            }
        }
        Console.WriteLine(type);
        Console.WriteLine("yiaddr " + new IPAddress(p.Skip(16).Take(4).ToArray()));
        Console.WriteLine("siaddr " + new IPAddress(p.Skip(20).Take(4).ToArray()));
        Console.Write(options);
    }
}

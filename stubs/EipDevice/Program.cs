// Stand-in for an EtherNet/IP device (for 016 IPManager). Usage: EipDevice.exe IP
// Listens on IP:44818 and answers RegisterSession, Forward Open/Close to the Connection Manager
// (SendRRData), and on the opened connection (SendUnitData) Set_Attribute_Single of TCP/IP object
// (class 0xF5) attribute 3, the configuration control, whose low 4 bits are the address mode. Each
// Set prints "mode N (NAME) on instance I"; other requests get a CIP error status.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

static class Program
{
    static readonly string[] Modes = { "static", "BOOTP", "DHCP" };
    static uint nextId = 0x1000;

    static void Main(string[] args)
    {
        TcpListener listener = new TcpListener(IPAddress.Parse(args[0]), 44818);
        listener.Start();
        Console.WriteLine("listening on " + args[0] + ":44818");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            uint t2o = 0;
            try
            {
                while (true)
                {
                    byte[] header = Read(stream, 24);
                    ushort command = BitConverter.ToUInt16(header, 0);
                    byte[] data = Read(stream, BitConverter.ToUInt16(header, 2));
                    byte[] reply;
                    switch (command)
                    {
                        // No command checks the session handle in the header, unlike a real
                        // EtherNet/IP target, which rejects an unknown session.
                        case 0x65:
                            BitConverter.GetBytes(++nextId).CopyTo(header, 4);
                            Console.WriteLine("register session");
                            reply = data;
                            break;
                        case 0x66:
                            Console.WriteLine("unregister session");
                            return;
                        case 0x6F:
                            reply = ConnectionManager(data, ref t2o);
                            break;
                        case 0x70:
                            reply = Connected(data, t2o);
                            break;
                        default:
                            BitConverter.GetBytes(1u).CopyTo(header, 8);    // invalid command
                            reply = new byte[0];
                            break;
                    }
                    BitConverter.GetBytes((ushort)reply.Length).CopyTo(header, 2);
                    stream.Write(header, 0, 24);
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>Forward Open (0x54) and Forward Close (0x4E) in an unconnected data item.</summary>
    static byte[] ConnectionManager(byte[] data, ref uint t2o)
    {
        int mr = 16;
        byte service = data[mr];
        byte[] request = data.Skip(mr + 2 + 2 * data[mr + 1]).ToArray();
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        byte status = 0;
        if (service == 0x54)
        {
            t2o = BitConverter.ToUInt32(request, 6);
            Console.WriteLine("forward open");
            w.Write(++nextId);                          // O->T connection id, chosen here
            w.Write(t2o);
            w.Write(request, 10, 8);                    // serial, vendor, originator serial
            w.Write(BitConverter.ToUInt32(request, 22));
            w.Write(BitConverter.ToUInt32(request, 28));
            w.Write((ushort)0);
        }
        else if (service == 0x4E)
        {
            Console.WriteLine("forward close");
            w.Write(request, 2, 8);
            w.Write((ushort)0);
        }
        else
        {
            status = 0x08;                              // service not supported
        }
        byte[] body = m.ToArray();
        return Items(0x0000, new byte[0], 0x00B2, new byte[] { (byte)(service | 0x80), 0, status, 0 }.Concat(body).ToArray());
    }

    /// <summary>Set_Attribute_Single (0x10) of TCP/IP object attribute 3, on the connection.</summary>
    static byte[] Connected(byte[] data, uint t2o)
    {
        byte[] item = data.Skip(20).ToArray();          // sequence count, then the request
        byte service = item[2];
        byte[] path = item.Skip(4).Take(2 * item[3]).ToArray();
        byte status = 0x08;
        if (service == 0x10 && path.Length == 6 && path[0] == 0x20 && path[1] == 0xF5 && path[2] == 0x24 && path[4] == 0x30)
        {
            status = 0x14;                              // attribute not supported
            if (path[5] == 3)
            {
                // The mode is only printed, never stored. A later Get_Attribute_Single gets status
                // 0x08, unlike a real TCP/IP object, which returns the stored value.
                int mode = BitConverter.ToInt32(item, 4 + path.Length) & 0x0F;
                Console.WriteLine("mode " + mode + " (" + (mode < Modes.Length ? Modes[mode] : "?") + ") on instance " + path[3]);
                status = mode < Modes.Length ? (byte)0 : (byte)0x09;    // 0x09: invalid value
            }
        }
        return Items(0x00A1, BitConverter.GetBytes(t2o), 0x00B1, new byte[] { item[0], item[1], (byte)(service | 0x80), 0, status, 0 });
    }

    static byte[] Items(ushort addressType, byte[] address, ushort dataType, byte[] payload)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(0u);
        w.Write((ushort)0);
        w.Write((ushort)2);
        w.Write(addressType);
        w.Write((ushort)address.Length);
        w.Write(address);
        w.Write(dataType);
        w.Write((ushort)payload.Length);
        w.Write(payload);
        return m.ToArray();
    }

    static byte[] Read(NetworkStream stream, int count)
    {
        byte[] buffer = new byte[count];
        for (int read = 0; read < count;)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n == 0)
            {
                throw new IOException("closed");
            }
            read += n;
        }
        return buffer;
    }
}

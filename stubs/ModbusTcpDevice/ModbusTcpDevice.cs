// Stand-in for a Modbus TCP device (a PLC or Ethernet module) on loopback: holding registers in
// memory, read/write (0x03, 0x06, 0x10), device identification (0x2B/0x0E), device status (0x2C,
// read from the same registers) and forward command (0x63: runs the forwarded request on itself).
// Every reply carries the device's own unit id. Unknown function: exception 1; address out of
// range: 2; bad count: 3.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Obledex.Stubs
{
    public class ModbusTcpDevice
    {
        public ModbusTcpDevice(int registerCount = 0x10000, byte unitId = 1)
        {
            Registers = new ushort[registerCount];
            UnitId = unitId;
        }

        public ushort[] Registers { get; }

        public byte UnitId { get; }

        /// <summary>Identification objects by object id (0 vendor, 1 product code, 2 revision, 0x80 MAC).</summary>
        private Dictionary<byte, string> Objects { get; } = new Dictionary<byte, string>
        {
            { 0x00, "Obledex" }, { 0x01, "MTD-1" }, { 0x02, "1.00" }, { 0x80, "02-00-00-00-00-01" }
        };

        /// <summary>The port listened on (the one chosen when Start was given 0).</summary>
        public int Port { get; private set; }

        private TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients) foreach (TcpClient client in clients) client.Close();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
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
                byte[] header = new byte[6];
                while (ReadAll(stream, header))
                {
                    byte[] frame = new byte[(header[4] << 8) | header[5]];
                    if (!ReadAll(stream, frame)) break;
                    byte[] reply = Process(frame);
                    byte[] adu = new byte[6 + reply.Length];
                    Array.Copy(header, adu, 4);
                    adu[4] = (byte)(reply.Length >> 8);
                    adu[5] = (byte)reply.Length;
                    Array.Copy(reply, 0, adu, 6, reply.Length);
                    stream.Write(adu, 0, adu.Length);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            client.Close();
        }

        private static bool ReadAll(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        /// <summary>Answers one request (unit id + PDU) with unit id + PDU.</summary>
        private byte[] Process(byte[] frame)
        {
            if (frame.Length < 2) return Exception(0, 1);
            byte function = frame[1];
            switch (function)
            {
                case 0x03:
                case 0x2C:
                {
                    if (frame.Length < 6) return Exception(function, 3);
                    int address = Word(frame, 2), count = Word(frame, 4);
                    if (count < 1 || count > 125) return Exception(function, 3);
                    if (address + count > Registers.Length) return Exception(function, 2);
                    byte[] reply = Reply(function, 1 + count * 2);
                    reply[2] = (byte)(count * 2);
                    lock (Registers)
                        for (int i = 0; i < count; i++) PutWord(reply, 3 + i * 2, Registers[address + i]);
                    return reply;
                }
                case 0x06:
                {
                    if (frame.Length < 6) return Exception(function, 3);
                    int address = Word(frame, 2);
                    if (address >= Registers.Length) return Exception(function, 2);
                    lock (Registers) Registers[address] = (ushort)Word(frame, 4);
                    return Echo(frame);
                }
                case 0x10:
                {
                    if (frame.Length < 7) return Exception(function, 3);
                    int address = Word(frame, 2), count = Word(frame, 4);
                    if (count < 1 || count > 123 || frame[6] != count * 2 || frame.Length < 7 + count * 2) return Exception(function, 3);
                    if (address + count > Registers.Length) return Exception(function, 2);
                    lock (Registers)
                        for (int i = 0; i < count; i++) Registers[address + i] = (ushort)Word(frame, 7 + i * 2);
                    return Echo(frame);
                }
                case 0x2B:
                    return Identify(frame);
                case 0x63:
                {
                    if (frame.Length < 3 || frame.Length < 3 + frame[2]) return Exception(function, 3);
                    byte[] inner = new byte[frame[2]];
                    Array.Copy(frame, 3, inner, 0, inner.Length);
                    byte[] answer = Process(inner);
                    byte[] reply = Reply(function, 1 + answer.Length);
                    reply[2] = (byte)answer.Length;
                    Array.Copy(answer, 0, reply, 3, answer.Length);
                    return reply;
                }
                default:
                    return Exception(function, 1);
            }
        }

        /// <summary>
        /// Read device identification (MEI 0x0E): code 1 basic (ids 0-2), 2 regular (0-0x7F),
        /// 3 extended (all), streamed from the object id asked; 4 that one object only.
        /// </summary>
        public byte[] Identify(byte[] frame)
        {
            if (frame.Length < 5 || frame[2] != 0x0E) return Exception(0x2B, 1);
            byte code = frame[3], objectId = frame[4];
            if (code < 1 || code > 4) return Exception(0x2B, 3);
            if (code == 4 && !Objects.ContainsKey(objectId)) return Exception(0x2B, 2);
            int last = code == 1 ? 2 : code == 2 ? 0x7F : 0xFF;
            List<byte> body = new List<byte> { UnitId, 0x2B, 0x0E, code, 0x83, 0, 0, 0 };
            List<byte> ids = new List<byte>(Objects.Keys);
            ids.Sort();
            foreach (byte id in ids)
            {
                if (code == 4 ? id != objectId : id < objectId || id > last) continue;
                byte[] value = Encoding.UTF8.GetBytes(Objects[id]);
                body.Add(id);
                body.Add((byte)value.Length);
                body.AddRange(value);
                body[7]++;
            }
            return body.ToArray();
        }

        private byte[] Reply(byte function, int length)
        {
            byte[] reply = new byte[2 + length];
            reply[0] = UnitId;
            reply[1] = function;
            return reply;
        }

        private byte[] Echo(byte[] frame)
        {
            byte[] reply = Reply(frame[1], 4);
            Array.Copy(frame, 2, reply, 2, 4);
            return reply;
        }

        private byte[] Exception(byte function, byte code)
        {
            byte[] reply = Reply((byte)(function | 0x80), 1);
            reply[2] = code;
            return reply;
        }

        private static int Word(byte[] frame, int index) { return (frame[index] << 8) | frame[index + 1]; }

        private static void PutWord(byte[] frame, int index, int value)
        {
            frame[index] = (byte)(value >> 8);
            frame[index + 1] = (byte)value;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Obledex.PLC.Common.Communication.Connector;
using Obledex.PLC.Common.Communication.Protocol;
using Obledex.PLC.Common.Communication.Protocol.Modbus;
using Obledex.Stubs;
using Xunit;

namespace Obledex.Tests.PlcComm
{
    /// <summary>ModbusMaster over TCP, UDP broadcast and serial lines, against the Modbus device stand-in.</summary>
    public class ModbusMasterTests
    {
        [Fact]
        public void OverTcpWritesRegistersAndReportsEachPacketToTheMonitor()
        {
            var device = new ModbusTcpDevice();
            // Port 0 lets the system pick a free port, which is then read back from device.Port.
            device.Start(0);
            var packets = new List<CommunicationPacket>();
            // The handler is static, so it is cleared in the finally block; otherwise later tests
            // would keep adding packets to this list.
            ModbusMaster.PacketChangeNotify_Detailed = packets.Add;
            try
            {
                var master = ModbusMaster.GetModbusTCP(1, "127.0.0.1", device.Port, 1000);
                master.Open();
                // The reply to function 0x10 echoes the station, function, start address and
                // count. The request also carries byte count 2 and the value 0x1234 for register
                // 0x20.
                Assert.Equal(new byte[] { 1, 0x10, 0, 0x20, 0, 1 }, master.SendAndReceive(new byte[] { 1, 0x10, 0, 0x20, 0, 1, 2, 0x12, 0x34 }));
                Assert.Equal(0x1234, device.Registers[0x20]);
                master.Close();

                // One sent packet, one received packet, and a third packet reported on Close that
                // carries no data.
                Assert.Equal(new[] { true, false, false }, packets.Select(p => p.IsSend));
                Assert.Equal("127.0.0.1", packets[0].DestinationIP);
                Assert.Equal(new byte[] { 1, 0x10, 0, 0x20, 0, 1 }, packets[1].Data);
                Assert.Null(packets[2].Data); // the close
            }
            finally
            {
                ModbusMaster.PacketChangeNotify_Detailed = null;
                device.Stop();
            }
        }

        [Fact]
        public void RetriesOnANewConnectionAndGivesAnEmptyReplyWhenTheDeviceIsSilent()
        {
            // This listener never accepts a connection, so nothing ever replies. Connection
            // attempts wait in its backlog until they are counted below.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                // Timeout 100 ms and a last argument of 2. One first try plus two retries, each on
                // a new connection, gives the 3 connections counted below.
                var master = ModbusMaster.GetModbusTCP(1, "127.0.0.1", ((IPEndPoint)silent.LocalEndpoint).Port, 100, 2);
                master.Open();
                Assert.Empty(master.SendAndReceive(new byte[] { 1, 3, 0, 0, 0, 1 }));
                int connections = 0;
                while (silent.Pending()) { silent.AcceptTcpClient(); connections++; }
                Assert.Equal(3, connections);
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void OverUdpBroadcastGetsTheIdentificationOfTheDevice()
        {
            var responder = new DiscoveryResponder(new ModbusTcpDevice());
            responder.Start(20502);
            // A broadcast to the loopback broadcast address reaches the responder on the fixed
            // port 20502.
            var master = ModbusMaster.GetModbusUDPBroadcast(1, "127.255.255.255", 20502, 500);
            try
            {
                master.Open();
                master.Send(new byte[] { 1, 0x2B, 0x0E, 1, 0 });
                var reply = Assert.Single(master.ReceiveAllBroadcastWithSourceAddress());
                Assert.Equal("127.0.0.1", reply.SourceAddress);
                var identification = new ReadBasicIdentification();
                Assert.True(identification.Unpack(reply.Packet.Skip(2).ToArray()));
                Assert.Equal("MTD-1", System.Text.Encoding.ASCII.GetString(identification.ObjectDataList.Single(x => x.objectId == 1).objectValue));
            }
            finally
            {
                master.Close();
                responder.Stop();
            }
        }

        [Fact]
        public void RtuAndAsciiCodecsFrameAKnownRequestAndWaitForAWholeReply()
        {
            var rtu = new ModbusRTU(1, true);
            rtu.Encode(new byte[] { 1, 3, 0, 0, 0, 1 }, 0, 6, out var frame);
            // 0x84 0x0A is the Modbus CRC-16 of the six bytes (0x0A84), sent low byte first.
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 1, 0x84, 0x0A }, frame);
            // With only 5 of the 8 bytes the frame cannot be checked yet.
            Assert.Equal(ResultType.IncompleteData, rtu.Decode(frame, 5, out _, out _));
            // The last 3 bytes alone complete the frame, so the codec keeps earlier bytes between
            // calls. The returned length 6 excludes the CRC.
            Assert.Equal(ResultType.CompleteData, rtu.Decode(frame.Skip(5).ToArray(), 3, out var data, out int length));
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 1 }, data);
            Assert.Equal(6, length);
            frame[0] = 2; frame[7] = 0x39; // same request from station 2, with its CRC
            // The CRC is valid for station 2, so the refusal comes from the station not being 1.
            Assert.Equal(ResultType.ErrorData, rtu.Decode(frame, 8, out _, out _));

            var ascii = new ModbusASCII(1);
            ascii.Encode(new byte[] { 1, 3, 0, 0, 0, 1 }, 0, 6, out frame);
            // LRC: the bytes sum to 1+3+1 = 5, and its two's complement is 0xFB.
            Assert.Equal(":010300000001FB\r\n", System.Text.Encoding.ASCII.GetString(frame));
            // 10 of the 17 characters leave the frame incomplete; the rest is passed in the next
            // call.
            Assert.Equal(ResultType.IncompleteData, ascii.Decode(frame, 10, out _, out _));
            Assert.Equal(ResultType.CompleteData, ascii.Decode(frame.Skip(10).ToArray(), frame.Length - 10, out data, out _));
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 1 }, data);
            // One step off the correct LRC 0xFB.
            var badLrc = System.Text.Encoding.ASCII.GetBytes(":010300000001FC\r\n");
            Assert.Equal(ResultType.ErrorData, ascii.Decode(badLrc, badLrc.Length, out _, out _));
        }
    }
}

/*
 * Runs ModbusComm sessions over Modbus TCP against an in-process device on loopback, checking the
 * device's registers directly. Each test opens sessions through Session, which records them so
 * that Dispose closes them all before stopping the device. The tests cover word and array
 * read/write with their word order, device identification, status reads, forwarded commands,
 * unsolicited data while monitoring, and the false or thrown results for exception replies, silent
 * peers and a wrong station.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Obledex.Communication.Application;
using Obledex.Communication.Connector;
using Obledex.Communication.Protocol;
using Obledex.Stubs;
using Xunit;
using static Obledex.Tests.Comm.CommTestHelpers;

namespace Obledex.Tests.Comm
{
    /// <summary>ModbusComm over TcpClient2Connector and ModbusTcp, against the device stand-in.</summary>
    public class ModbusCommTests : IDisposable
    {
        /// <summary>
        /// The device holds 100 registers and answers as station 1. The exception-reply and
        /// wrong-station cases depend on both numbers.
        /// </summary>
        private readonly ModbusTcpDevice device = new ModbusTcpDevice(100, 1);
        private readonly List<ModbusComm> sessions = new List<ModbusComm>();

        public ModbusCommTests()
        {
            // Port 0 lets the device take a free port, which is then read back from device.Port.
            device.Start(0);
        }

        public void Dispose()
        {
            foreach (var session in sessions) session.Close();
            device.Stop();
        }

        /// <summary>
        /// Each session uses a 300 timeout. The silent-peer case expects a failed read to take
        /// between 250 and 3000 ms.
        /// </summary>
        private ModbusComm Session(int port, byte station = 1)
        {
            var session = new ModbusComm(new TcpClient2Connector("127.0.0.1", port), new ModbusTcp(station), 300);
            sessions.Add(session);
            session.Connect();
            return session;
        }

        [Fact]
        public void ReadsAndWritesWords()
        {
            var session = Session(device.Port);
            // A 32-bit value is stored low word first: 0x5678 goes to register 10 and 0x1234 to
            // register 11.
            Assert.True(session.SetValue(10, 0x12345678));
            Assert.Equal(new ushort[] { 0x5678, 0x1234 }, new[] { device.Registers[10], device.Registers[11] });
            Assert.True(session.TryGetValue(10, out int value));
            Assert.Equal(0x12345678, value);

            Assert.True(session.SetValue(20, (short)-2));
            // The short -2 lands as its two's-complement word 0xFFFE.
            Assert.Equal(0xFFFE, device.Registers[20]);
            session.SetValue(30, new short[] { 7, 8, 9 });
            Assert.Equal(new ushort[] { 7, 8, 9 }, new[] { device.Registers[30], device.Registers[31], device.Registers[32] });
            // Each int takes two registers. 1 fills 40 and 41, and -1 fills 42 and 43, so the low
            // word 0xFFFF at 42 reads back as the short -1.
            Assert.True(session.SetValue(40, new[] { 1, -1 }));
            Assert.True(session.GetWord(42, out short word));
            Assert.Equal(-1, word);
        }

        [Fact]
        public void IdentifiesTheDeviceReadsItsStatusAndForwardsCommands()
        {
            var session = Session(device.Port);
            Assert.True(session.TryDeviceIdentify(QipLib.DeviceIdCode.ReadBasicInformation, QipLib.ObjectIdCode.VendorName, out var identity));
            // The identity comes back as a dictionary keyed by object name.
            Assert.Equal("Obledex", identity["VendorName"]);
            Assert.Equal("1.00", identity["MajorMinorRevision"]);

            device.Registers[5] = 0x0102;
            Assert.True(session.TryReadDeviceStatus(5, 2, out byte[] status));
            Assert.Equal(0x0102, BitConverter.ToInt16(status, 0));

            // A read of register 5 forwarded through the device comes back as its own reply.
            Assert.True(session.TryForwardCommand(new byte[] { 1, 0x03, 0, 5, 0, 1 }, out byte[] reply));
            // The reply is station 1, function 3, byte count 2, then the register value high byte
            // first.
            Assert.Equal(new byte[] { 1, 0x03, 2, 0x01, 0x02 }, reply);
        }

        [Fact]
        public void MonitorTakesWhatTheDeviceSendsUnasked()
        {
            int port = FreePort();
            // A plain TCP server stands in for the device here, so nothing reaches the session
            // unless the test sends it.
            var server = new TcpServer("127.0.0.1:" + port);
            try
            {
                var session = Session(port);
                int received = 0;
                session.Connector.DataReceived += (s, d) => received++;
                bool? monitor = null;
                // monitor records IsMonitor at each property change, which shows both the start
                // and the stop of monitoring.
                session.PropertyChanged += (s, e) => monitor = session.IsMonitor;
                session.StartMonitor(true);
                Assert.True(monitor);
                Assert.True(WaitFor(() => server.TunnelsCount == 1 && server.Tunnels[0] != null));
                // A Modbus TCP reply nobody asked for: transaction 1, protocol 0, length 3 (unit,
                // function and byte count), then unit 1, function 3 and zero data bytes.
                server.Tunnels[0].Send(new byte[] { 0, 1, 0, 0, 0, 3, 1, 3, 0 });
                Assert.True(WaitFor(() => received == 1));
                session.StopMonitor();
                Assert.False(monitor);

                // A link that fails on every read stops monitoring and is reported.
                bool reported = false;
                session.ExceptionEvent += (s, e) => reported = true;
                session.StartMonitor(false);
                // With the link closed, every monitor read fails. The session must both raise
                // ExceptionEvent and leave monitoring.
                session.Connector.Close();
                Assert.True(WaitFor(() => reported && monitor == false));
            }
            finally { server.Dispose(); }
        }

        [Fact]
        public void ExceptionReplyTimeoutAndWrongStationGiveFalse()
        {
            var trace = new System.IO.StringWriter();
            var listener = new TextWriterTraceListener(trace);
            // The listener captures Trace output so the logged exception frame can be checked.
            Trace.Listeners.Add(listener);
            try
            {
                // Register 200 is past the 100 the device holds: it answers exception 2.
                Assert.False(Session(device.Port).TryGetByteArray(200, 2, out _));
                // Unit 1, function 0x83 (read function 3 with its top bit set, marking an
                // exception) and exception code 2.
                Assert.Contains("Modbus Exception Code : 01-83-02", trace.ToString());

                // A peer that never answers.
                int port = FreePort();
                var silent = new TcpServer("127.0.0.1:" + port);
                var watch = Stopwatch.StartNew();
                Assert.False(Session(port).TryGetValue(0, out _));
                Assert.InRange(watch.ElapsedMilliseconds, 250, 3000);
                // The retried writes give up instead of waiting forever.
                var writer = Session(port);
                // With no retries, these writes throw rather than return false.
                writer.RetryLimit = 0;
                Assert.ThrowsAny<Exception>(() => writer.SetValue(0, new short[] { 1 }));
                Assert.ThrowsAny<Exception>(() => writer.SetValue(0, new[] { 1 }));
                // The silent server is disposed only after both sessions against it have finished.
                silent.Dispose();

                // The device answers as station 1; a session for station 2 rejects it.
                Assert.False(Session(device.Port, 2).GetWord(0, out _));
            }
            finally { Trace.Listeners.Remove(listener); }
        }
    }
}

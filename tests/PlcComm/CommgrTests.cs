using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Obledex.PLC.Common.Communication.Connector;
using Obledex.PLC.Common.Communication.ConnectorSource;
using Obledex.PLC.Common.Communication.Protocol.Modbus;
using Obledex.Stubs;
using Xunit;
using static Obledex.Tests.Comm.CommTestHelpers;

namespace Obledex.Tests.PlcComm
{
    /// <summary>The COMMGR link against the communication-manager stand-in on 127.0.0.1:8895.</summary>
    public class CommgrTests
    {
        private const uint Loopback = 0x7F000001;

        [Fact]
        public void NotifiesTheOpenFormAndReadsAndWritesADeviceThroughTheService()
        {
            var device = new ModbusTcpDevice();
            var service = new CommManagerService();
            // Port 0 lets the device take any free port. Tests read the real one from device.Port.
            device.Start(0);
            service.Start();
            try
            {
                // OpenMainForm uses its own COMMGR instance. The service counts each notification
                // it receives.
                Assert.True(new COMMGR(1, Loopback, device.Port).OpenMainForm());
                Assert.Equal(1, service.NotifyOpenCount);

                var link = new COMMGR(1, Loopback, device.Port);
                link.Open();
                var factory = new ModbusPacketFactory();
                // Function 0x10 writes two registers from 0x100. The four data bytes {0,7,0,9} are
                // two big-endian 16-bit values, 7 and 9.
                factory.Set10FuncParams(1, 0x100, 2);
                Assert.True(factory.Unpack(link.SendAndReceive(factory.Pack(new byte[] { 0, 7, 0, 9 }, 4))));
                Assert.Equal(new ushort[] { 7, 9 }, device.Registers.Skip(0x100).Take(2));

                // Function 03 reads the same two registers back as their raw bytes.
                factory.Set03FuncParams(1, 0x100, 2);
                Assert.True(factory.Unpack(link.SendAndReceive(factory.Pack())));
                Assert.Equal(new byte[] { 0, 7, 0, 9 }, factory.ResponseBlock.Data);
                link.Close();
            }
            finally
            {
                service.Stop();
                device.Stop();
            }
        }

        [Fact]
        public void ReportsTheServiceErrorTextWhenNoDeviceListensAtTheAddress()
        {
            var service = new CommManagerService();
            service.Start();
            try
            {
                // No device listens on this port, so the service fails to reach it and returns its
                // error text.
                var link = new COMMGR(1, Loopback, FreePort());
                link.Open();
                var error = Assert.ThrowsAny<Exception>(() => link.SendAndReceive(new byte[] { 1, 3, 0, 0, 0, 1 }));
                Assert.Equal("Communication manager error: Cannot connect to the device at the given address", error.Message);
                // GetLastError keeps the same text as the exception.
                Assert.Equal(error.Message, link.GetLastError());
                link.Close();
            }
            finally
            {
                service.Stop();
            }
        }

        [Fact]
        public void ReportsNoResponseWhenTheServiceClosesTheConnection()
        {
            // A service that takes one frame and then drops the link without an answer.
            var service = new TcpListener(IPAddress.Loopback, 8895);
            service.Start();
            service.AcceptTcpClientAsync().ContinueWith(accepted =>
            {
                using (var client = accepted.Result)
                    client.GetStream().Read(new byte[1500], 0, 1500);
            });
            try
            {
                var link = new COMMGR(1, Loopback, 502);
                link.Open();
                var error = Assert.ThrowsAny<Exception>(() => link.SendAndReceive(new byte[] { 1, 3, 0, 0, 0, 1 }));
                Assert.Equal("No response from the communication manager", error.Message);
                link.Close();
            }
            finally
            {
                service.Stop();
            }
        }

        [Fact]
        public void CommgrSettingTakesTheFirstDriverOfTheServiceAndTalksThroughIt()
        {
            var device = new ModbusTcpDevice();
            var service = new CommManagerService();
            device.Start(0);
            service.Start();
            // Returns the path of the file it writes. The path is deleted in finally so no later
            // test sees this driver.
            string driverInfo = CommManagerService.WriteDriverInfo(device.Port, 1000);
            try
            {
                var setting = new ConnectorSetting();
                setting.SetSourceToCommgrDefault();
                Assert.Equal(ConnectorType.COMMGR, setting.ConnectorType);
                Assert.False(setting.IsSimulator);
                Assert.Equal($"Ethernet (lo) [Ethernet, 127.0.0.1:{device.Port}]", setting.Description);
                Assert.True(setting.IsSettingValid().isValid);

                var link = setting.GetConnector();
                link.Open();
                // Function 6 writes value 5 to register 4. The device echoes the request back as
                // its reply.
                Assert.Equal(new byte[] { 1, 6, 0, 4, 0, 5 }, link.SendAndReceive(new byte[] { 1, 6, 0, 4, 0, 5 }));
                link.Close();
                Assert.Equal(5, device.Registers[4]);

                // A copy keeps the target, which an Ethernet driver needs.
                Assert.True(new ConnectorSetting(setting).IsSettingValid().isValid);
            }
            finally
            {
                File.Delete(driverInfo);
                service.Stop();
                device.Stop();
            }
        }

        [Fact]
        public void OpenFailsWithCannotConnectWhenTheServiceIsNotStarted()
        {
            // Nothing listens on 8895 in this test, so Open fails before any device is tried.
            var error = Assert.Throws<CommgrNotStartedException>(() => new COMMGR(1, Loopback, 502).Open());
            Assert.StartsWith("Cannot connect to the communication manager service", error.Message);
        }
    }
}

/*
 * Checks link settings: a ConnectorSetting describes, validates, copies and builds a connector
 * from its TCP, UART or VFD source, and changes to the source reach the setting's PropertyChanged.
 * The TCP case builds a real link to an in-process Modbus TCP device and writes a register through
 * it. The UART cases build masters without opening a port. The network-card test reads this
 * machine's own interfaces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Obledex.PLC.Common.Communication.Common;
using Obledex.PLC.Common.Communication.Connector;
using Obledex.PLC.Common.Communication.ConnectorSource;
using Obledex.PLC.Common.Communication.ConnectorSource.UartOption;
using Obledex.PLC.Define.Enum;
using Obledex.Stubs;
using Xunit;

namespace Obledex.Tests.PlcComm
{
    /// <summary>Link settings (ConnectorSetting and its sources) and the local network-card helpers.</summary>
    public class ConnectorSettingTests
    {
        [Fact]
        public void TcpSettingValidatesDescribesClonesAndGivesAWorkingMaster()
        {
            var device = new ModbusTcpDevice();
            device.Start(0);
            try
            {
                // The port comes from the device, which took a free one at start.
                var source = new TcpConnectorSource("127.0.0.1", "lo") { Port = device.Port, TimeoutMs = 500, SlaveID = 1 };
                var setting = new ConnectorSetting { DataSource = source };
                var changes = new List<string>();
                setting.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
                Assert.Equal("Ethernet: 127.0.0.1", setting.Description);
                Assert.Equal(ConnectorType.TCP, setting.ConnectorType);
                Assert.True(setting.IsSettingValid().isValid);

                var link = setting.GetConnector();
                link.Open();
                // Write single register (function 6) of 0x2A to register 3 on station 1. A correct
                // reply echoes the request.
                Assert.Equal(new byte[] { 1, 6, 0, 3, 0, 0x2A }, link.SendAndReceive(new byte[] { 1, 6, 0, 3, 0, 0x2A }));
                link.Close();
                Assert.Equal(0x2A, device.Registers[3]);

                // The copy carries the source's settings, including the device port.
                var copy = new ConnectorSetting(setting);
                Assert.Equal("Ethernet: 127.0.0.1", copy.Description);
                Assert.Equal(device.Port, ((TcpConnectorSource)copy.DataSource).Port);

                source.IpAddressString = "127.0.0.2";
                // A change made on the source reaches the setting as a notice with a null property
                // name, meaning any property may have changed.
                Assert.Contains(null, changes);
                source.Port = 0;
                // Port 0 is out of range, and the message says so.
                Assert.Equal((false, "Port is out of range"), setting.IsSettingValid());
            }
            finally
            {
                device.Stop();
            }
        }

        [Fact]
        public void UartAndVfdSettingsValidateDescribeAndBuildASerialMaster()
        {
            var uart = new UartConnectorSource { PortName = "/dev/ttyS0", Mode = Mode.RTU, Parity = Parity.Even };
            var setting = new ConnectorSetting { DataSource = uart };
            // The description shows the UART defaults: 9600 baud, 8 data bits, parity e, 1 stop
            // bit, 3 retries and a 3000 ms timeout.
            Assert.Equal("/dev/ttyS0, RTU, Protocol=9600,8,e,1, Retry=3, Timeout=3000ms", setting.Description);
            Assert.Equal(ConnectorType.Uart, setting.ConnectorType);
            Assert.True(setting.IsSettingValid().isValid);
            // The master is built from a copy, so these checks also show that the copy keeps mode,
            // retry count and port.
            var master = (ModbusMaster)new ConnectorSetting(setting).GetConnector();
            Assert.Equal("Modbus RTU Master", master.Type);
            Assert.Equal(3, master.TryResendCount);
            Assert.Equal("/dev/ttyS0", ((UartConnector)master.Connector).ComPort);
            uart.DataBits = 9;
            Assert.Equal((false, "Invalid data bits"), setting.IsSettingValid());
            // Here each port's display name equals its port name.
            Assert.All(UartConnectorSource.GetComPortNames(), port => Assert.Equal(port.portName, port.displayName));

            var vfd = new VfdConnectorSource { PortName = "/dev/ttyS1", Mode = Mode.ASCII, DataBits = 7 };
            // The VFD source has its own defaults: 5 retries and a 500 ms timeout.
            Assert.Equal("/dev/ttyS1, ASCII, Protocol=9600,7,e,1, Retry=5, Timeout=500ms", vfd.Description);
            Assert.Equal(1041, vfd.CharTime);
            var vfdMaster = (ModbusMaster)vfd.Clone().GenerateConnector();
            Assert.Equal(("Modbus ASCII Master", 5), (vfdMaster.Type, vfdMaster.TryResendCount));
            vfd.Mode = Mode.RTU;
            vfd.DataBits = 7;
            // Seven data bits are accepted for ASCII but not for RTU.
            Assert.False(vfd.IsSettingValid().isValid);
        }

        [Fact]
        public void NetworkCardHelpersFindTheAddressesOfTheEthernetCards()
        {
            var cards = EthernetCardInfo.GetAllEthernetCardInfo();
            // Loopback interfaces are left out of the card list.
            Assert.All(cards, card => Assert.NotEqual(NetworkInterfaceType.Loopback, card.NetworkInterfaceType));
            var card0 = cards.First(c => c.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
            var ip = card0.GetIPProperties().UnicastAddresses.First(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Address.ToString();
            // The MAC is given as lower-case hex pairs joined by colons.
            var mac = string.Join(":", card0.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("x2")));

            Assert.True(EthernetCardInfo.CheckIPWork(ip));
            // The loopback address does not count as a working address.
            Assert.False(EthernetCardInfo.CheckIPWork("127.0.0.1"));
            Assert.Equal(ip, EthernetCardInfo.GetIPAddrByEthCardMAC(mac));
            // A MAC that no local card has gives null.
            Assert.Null(EthernetCardInfo.GetIPAddrByEthCardMAC("00:00:5e:00:53:ff"));
        }
    }
}

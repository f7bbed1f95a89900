using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Obledex.Communication.Application;
using Obledex.Communication.Protocol;
using Obledex.Stubs;
using Xunit;

namespace Obledex.Tests.Comm
{
    /// <summary>LAN discovery (UDP 501 -> 502) against the responder stand-in on loopback, and the NIC list.</summary>
    public class DiscoveryTests
    {
        [Fact]
        public void BroadcastFindsTheDeviceAndQipFunctionReadsItsObjects()
        {
            var device = new ModbusTcpDevice();
            var responder = new DiscoveryResponder(device);
            responder.Start(502);
            try
            {
                var scan = new IPScanViewFunction();
                ushort total = 0;
                string[] found = null;
                scan.BroadCast("127.0.0.1", ref total, ref found);
                Assert.Equal(1, total);
                Assert.Equal("127.0.0.1:502", found[0]);

                Assert.Equal("02-00-00-00-00-01", scan.QIP_Function(found[0], QipLib.DeviceIdCode.ReadExtraInformation, QipLib.ObjectIdCode.MAC));
                Assert.Equal("MTD-1", scan.QIP_Function(found[0], QipLib.DeviceIdCode.ReadExtraInformation, QipLib.ObjectIdCode.ProductCode));
                Assert.Equal("127.0.0.1", scan.QIP_Function(found[0], QipLib.DeviceIdCode.ReadExtraInformation, (QipLib.ObjectIdCode)0x88));
                Assert.Equal(4, responder.Answered);
            }
            finally { responder.Stop(); }

            // Nobody answers any more.
            Assert.Equal("", new IPScanViewFunction().QIP_Function("127.0.0.1:502", QipLib.DeviceIdCode.ReadExtraInformation, QipLib.ObjectIdCode.MAC));
        }

        [Fact]
        public void NetworkCardListHoldsEachIPv4AddressOfTheEthernetCards()
        {
            CommunicationFunction.LocalNetIntf_Search();
            var expected = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.Address.ToString()).ToList();
            var listed = Enumerable.Range(0, CommunicationFunction.GetNetIntfNum)
                .Select(i => CommunicationFunction.GetNetIntfInfo[i, CommunicationFunction.IP_ADDRESS]).ToList();
            Assert.Equal(expected, listed);
            Assert.DoesNotContain("127.0.0.1", listed);
        }
    }
}

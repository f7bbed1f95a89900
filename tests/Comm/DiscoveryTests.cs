using System.Linq;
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
            var listed = Enumerable.Range(0, CommunicationFunction.GetNetIntfNum)
                .Select(i => CommunicationFunction.GetNetIntfInfo[i, CommunicationFunction.IP_ADDRESS]).ToList();
            // The test namespace (.ci/netns): veth0 10.77.0.1 and veth1 10.77.0.2.
            Assert.Equal(new[] { "10.77.0.1", "10.77.0.2" }, listed.OrderBy(a => a));
            Assert.DoesNotContain("127.0.0.1", listed);
        }
    }
}

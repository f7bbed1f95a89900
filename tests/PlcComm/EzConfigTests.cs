using System.Linq;
using System.Text;
using Obledex.PLC.Common.Communication.Connector;
using Obledex.PLC.Communication.EzConfig;
using Obledex.Stubs;
using Xunit;

namespace Obledex.Tests.PlcComm
{
    /// <summary>007 EzConfig over loopback broadcast against two EZConfig device stand-ins.</summary>
    public class EzConfigTests
    {
        private const int DevicePort = 20611;
        /// <summary>
        /// The two MACs differ only in the last byte, which the tests use to tell the devices
        /// apart.
        /// </summary>
        private static readonly byte[] MacA = { 2, 0, 0, 0, 0, 0x0A }, MacB = { 2, 0, 0, 0, 0, 0x0B };

        private static EzConfig Client(int localPort) => new EzConfig(new BroadcastUdpClientConnector("127.255.255.255", localPort, DevicePort));

        [Fact]
        public void ScanFindsBothDevicesThenOneIsAuthenticatedWrittenAndReadBack()
        {
            var a = new EzConfigDevice(MacA, "192.168.1.5");
            var b = new EzConfigDevice(MacB, "192.168.1.6");
            a.Start(DevicePort);
            b.Start(DevicePort);
            try
            {
                var ez = Client(20612);
                var found = ez.Scan().ToList();
                Assert.Equal(new[] { 0x0A, 0x0B }, found.Select(x => (int)x.Header.Mac_Address[5]).OrderBy(x => x));

                var target = found.Single(x => x.Header.Mac_Address[5] == 0x0A);
                Assert.Equal(0xC0A80105, target.AppendedFrame_Basic.Dev_Ip_Addr);
                // The password is copied into the header's own buffer. Authentication must succeed
                // before the write.
                Encoding.ASCII.GetBytes("1234").CopyTo(target.Header.Password, 0);
                Assert.True(ez.Authenticate(target).Result);

                // 0xC0A80164 is 192.168.1.100.
                target.AppendedFrame_Basic.Dev_Ip_Addr = 0xC0A80164;
                Assert.True(ez.WriteBasic(target).Result);
                Assert.Equal("192.168.1.100", a.IpAddress);
                // Device b keeps its address, so the write reached only the MAC in the header.
                Assert.Equal("192.168.1.6", b.IpAddress);

                // A new ScanInfo carrying only the header, so the value checked below comes from
                // the device, not from the object written earlier.
                var again = new EzConfig.ScanInfo { Header = target.Header };
                Assert.True(ez.ReadBasic(again).Result);
                Assert.Equal(0xC0A80164, again.AppendedFrame_Basic.Dev_Ip_Addr);
            }
            finally
            {
                a.Stop();
                b.Stop();
            }
        }

        [Fact]
        public void AWrongPasswordFailsWithTheDeviceErrorAndASilentTargetTimesOut()
        {
            var device = new EzConfigDevice(MacA, "192.168.1.5");
            // This test uses its own device and local ports.
            device.Start(DevicePort + 2);
            try
            {
                var ez = new EzConfig(new BroadcastUdpClientConnector("127.255.255.255", 20614, DevicePort + 2));
                var target = ez.Scan().Single();
                Encoding.ASCII.GetBytes("9999").CopyTo(target.Header.Password, 0);
                var refused = ez.Authenticate(target);
                Assert.False(refused.Result);
                Assert.Contains("16#0100", refused.ErrorMessage);

                // No device has this MAC, so none answers and the read times out.
                target.Header.Mac_Address[5] = 0x0C;
                var silent = ez.ReadBasic(target);
                Assert.False(silent.Result);
                Assert.Equal(PLC.Language.PlcExceptionCode.EXCEPTION_740F, silent.ErrorMessage);
            }
            finally
            {
                device.Stop();
            }
        }
    }
}

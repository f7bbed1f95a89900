using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.IO;
using Xunit;

namespace Obledex.Tests.Foundation
{
    /// <summary>Files of other products that 006 reads: the comm manager's DriverInfo.dri and device data (DDF) files.</summary>
    public class DeviceFileTests
    {
        [Fact]
        public void CommgrSetInfoReadsDriverInfoFromTheUsersConfigFolder()
        {
            // ApplicationData is resolved from XDG_CONFIG_HOME here, so pointing it at a temp
            // folder keeps the user's real comm manager settings out of the test.
            var config = ProgramRunner.TempDir();
            // Saved so the finally block can put it back; a null value restores the variable as
            // unset.
            var old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                // Must be worked out after the variable is set, or the path would lead into the
                // real config folder.
                var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obledex Industrial Automation", "COMMGR");
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "DriverInfo.dri"),
                    "<Drivers>\n" +
                    "<Driver DriverID=\"3\" DriverName=\"Eth1\" CommInterface=\"3\" TimeOutInterval=\"1000\" TimeOutRetryTime=\"3\">" +
                    "<NetInfo EthCardName=\"eth0\" MACAddr=\"00:11:22:33:44:55\" LocalIPAddr=\"127.0.0.1\">" +
                    "<IP RemoteIPAddr=\"127.0.0.10\" RemotePort=\"502\" RemoteComment=\"line\u0001one\" RemoteDeviceTypeStr=\"AS\"/>" +
                    "<IP RemoteIPAddr=\"127.0.0.9\" RemotePort=\"503\" RemoteComment=\"\" RemoteDeviceTypeStr=\"AH\"/></NetInfo></Driver>\n" +
                    "<Driver DriverID=\"7\" DriverName=\"AS Sim\" CommInterface=\"12\"><ComInfo PortNumber=\"4\"/></Driver>\n</Drivers>");

                var drivers = new List<CommgrSetInfo.DriverNameIdPair>();
                Assert.True(CommgrSetInfo.GetDriverNameAndIdList(ref drivers));
                // Names come back in the order the drivers appear in the file.
                Assert.Equal(new[] { "Eth1", "AS Sim" }, drivers.ConvertAll(d => d.ToString()));

                int id = -1;
                Assert.True(CommgrSetInfo.GetDriverIdByDriverName("Eth1", ref id));
                Assert.Equal(3, id);
                Assert.True(CommgrSetInfo.IsEthernetDriver("Eth1"));
                // The test expects CommInterface 3 to count as Ethernet and CommInterface 12 as a
                // simulator.
                Assert.True(CommgrSetInfo.IsSimulator("AS Sim"));
                Assert.True(CommgrSetInfo.GetPortNumber(7, out int port) && port == 4);

                var ips = new List<IpAddressInfo>();
                Assert.True(CommgrSetInfo.GetIpList(3, ips));
                Assert.Equal(new[] { "127.0.0.9:503", "127.0.0.10:502" }, ips.ConvertAll(i => i.DisplayName));
                Assert.Equal("line?one", CommgrSetInfo.GetRemoteComment(3, new IpAddressInfo("127.0.0.10", 502)));
                Assert.Equal(503, CommgrSetInfo.GetPort(3, "127.0.0.9"));
                // An address not in the list still yields 502 rather than a failure value.
                Assert.Equal(502, CommgrSetInfo.GetPort(3, "127.0.0.99"));
                // The test expects 3000 from TimeOutInterval 1000 and TimeOutRetryTime 3; driver 7
                // has neither attribute, so the call fails.
                Assert.True(CommgrSetInfo.GetRetryTimeoutMs(3, out int timeout) && timeout == 3000);
                Assert.False(CommgrSetInfo.GetRetryTimeoutMs(7, out _));
                Assert.True(CommgrSetInfo.GetLocalIpAddress(3, out string local) && local == "127.0.0.1");
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
        }

        [Fact]
        public void DdfParserDecodesAndQueriesADeviceDataFile()
        {
            var root = ProgramRunner.TempDir() + Path.DirectorySeparatorChar;
            // The DDF folder is found through this machine key's Path value, which is written with
            // a trailing separator.
            using (FoundationTestHelpers.MachineKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\APP Paths\ISPDeviceData", "Path", root))
            {
                var parser = DDFParser.Instance;
                string xml = "<DeviceProfile><Parameter>" +
                             "<V FWVer=\"1.0\" TypeName=\"Old\" TypeName_CHT=\"Old-CHT\"/>" +
                             "<V FWVer=\"1.2\" TypeName=\"Mid\" TypeName_CHT=\"Mid-CHT\"><Item Size=\"4\"/></V>" +
                             "<V FWVer=\"1.5\" TypeName=\"New\" TypeName_CHT=\"New-CHT\"/></Parameter></DeviceProfile>";
                Directory.CreateDirectory(Path.Combine(root, "DDF"));
                // The file name is device id 0x1A written as 16 hex digits; the queries below use
                // that id.
                string file = Path.Combine(root, "DDF", "000000000000001A.ddf");
                // A first line comes before the encoded body, and decoding must give back the
                // exact original XML.
                File.WriteAllText(file, "0.6\n" + parser.GotProtectedCode(xml));
                Assert.Equal(xml, parser.GetDDFContentAfterDecode(file));

                string text = null;
                // No entry has FWVer 1.3, so the newest entry not above it (1.2, "Mid") is used;
                // ENG reads the plain TypeName.
                Assert.Equal(1, parser.ApiForAll(0x1A, "Parameter->Version->TypeName", "1.3", "ENG", ref text));
                Assert.Equal("Mid", text);
                // CHT reads the TypeName_CHT attribute.
                Assert.Equal(1, parser.ApiForAll(0x1A, "Parameter->Version->TypeName", "1.5", "CHT", ref text));
                Assert.Equal("New-CHT", text);

                var element = new DdfElements();
                Assert.Equal(1, parser.ApiForAll(0x1A, "Parameter->Version", "1.2", "CHT", ref element));
                // For CHT the element's TypeName attribute holds the _CHT text under the plain
                // name.
                Assert.Equal("Mid-CHT", element.Attributes["TypeName"]);
                Assert.Equal("4", element.ChildElements[0].Attributes["Size"]);

                string version = null;
                // Of 1.0, 1.2 and 1.5 the highest is returned.
                Assert.Equal(1, parser.GetNewestParameterVersion(0x1A, ref version));
                Assert.Equal("1.5", version);
            }
        }

        [Fact]
        public void ExternalExecuteFindsAndStartsAnInstalledToolFromTheRegistry()
        {
            var dir = ProgramRunner.TempDir();
            // The tool must not be registered yet, so this expects the key to be absent on the
            // test machine.
            Assert.False(ExternalExecute.IsInstalled(ExternalExecute.Soft.ECAT_BUILDER));
            using (FoundationTestHelpers.MachineKey(@"Software\MicroSoft\Windows\CurrentVersion\App Paths\ECATBuilder.exe", "Path", dir))
            {
                // A script stands in for the tool: it records the argument it was started with.
                var tool = Path.Combine(dir, "ECAT Builder.exe");
                // The name has a space and the argument holds '&', so this checks that both reach
                // the tool unsplit.
                File.WriteAllText(tool, "#!/bin/sh\necho \"$1\" > \"$(dirname \"$0\")/args.txt\"\n");
                // Without the execute bit the script could not be started.
                System.Diagnostics.Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
                Assert.True(ExternalExecute.IsInstalled(ExternalExecute.Soft.ECAT_BUILDER));

                using (var exited = new ManualResetEventSlim())
                {
                    // The callback runs when the tool exits; waiting on it makes sure args.txt has
                    // been written.
                    ExternalExecute.Run(ExternalExecute.Soft.ECAT_BUILDER, "RemoteComIp=127.0.0.1&ProductIndex=1", exited.Set);
                    Assert.True(exited.Wait(10000));
                }
                Assert.Equal("RemoteComIp=127.0.0.1&ProductIndex=1", File.ReadAllText(Path.Combine(dir, "args.txt")).Trim());
                // Once the tool has exited it no longer counts as open.
                Assert.False(ExternalExecute.IsOpened(ExternalExecute.Soft.ECAT_BUILDER));
            }
        }
    }
}

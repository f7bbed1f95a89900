using System;
using System.IO;
using System.Linq;
using System.Text;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using Obledex.PLC.ProjectFile.Setting;
using Xunit;
using V3 = Obledex.PLC.ProjectFile.V0003;
using V4 = Obledex.PLC.ProjectFile.V0004;
using V6 = Obledex.PLC.ProjectFile.V0006;
using V8 = Obledex.PLC.ProjectFile.V0008;

namespace Obledex.Tests.ProjectFile
{
    /// <summary>Project files (.hwc, .tag, EtherCAT JSON) written by each version's own save, then read by the newest.</summary>
    public class ProjectFileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test has its own folder, which
        /// Dispose deletes with its contents.
        /// </summary>
        private readonly string _dir = ProgramRunner.TempDir();

        public void Dispose() => Directory.Delete(_dir, true);

        private string Write(string name, string text)
        {
            string path = Path.Combine(_dir, name);
            // Encoding.UTF8 writes a byte-order mark, so every loader here reads files that start
            // with one.
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }

        private static V4.ProjectModule Module4(string name, bool power, int syncId)
        {
            var module = new V4.ProjectModule { SyncId = new ReferenceInt(syncId) };
            module.ProjectHardwareConfiguration.Name = name;
            module.ProjectHardwareConfiguration.IsPowerModule = power;
            return module;
        }

        [Fact]
        public void V0004FileUpgradesToNewestWithPowerModuleSyncIdsRenumbered()
        {
            var rack = new V4.ProjectVirtualRack { Name = "VR0" };
            rack.ModuleInfoList.Add(Module4("AS332T", false, 5));
            // The two power modules with SyncIds 7 and 9 are expected back as -1 and -2 in rack
            // order. The other module keeps 5.
            rack.ModuleInfoList.Add(Module4("AS-PS02", true, 7));
            rack.ModuleInfoList.Add(Module4("AS-PS02", true, 9));
            var node = new V4.ProjectNode { IsMaster = true, Name = "CPU" };
            node.VirtualRackInfoList.Add(rack);
            var project = new V4.ProjectStructure { Name = "Line4", Version = new Version(1, 2, 3, 4) };
            project.Stations.Add(new V4.ProjectStation { MasterNode = node });

            // The file comes from the V0004 save and is read by the newest loader, which has to
            // upgrade it.
            var result = V8.ProjectStructure.LoadProject(Write("Line4.hwc", project.GetSerializeProjectString()));

            Assert.True(result.Result, result.ErrorMessage);
            Assert.Equal("0004", result.ReturnValue.OriginalProjectFileVersion);
            Assert.Equal("Line4", result.ReturnValue.Name);
            Assert.Equal(new Version(1, 2, 3, 4), result.ReturnValue.Version);
            var modules = result.ReturnValue.Stations[0].MasterNode.VirtualRackInfoList[0].ModuleInfoList;
            Assert.Equal(new[] { 5, -1, -2 }, modules.Select(m => m.SyncId.Value));
            Assert.Equal("AS-PS02", modules[2].ProjectHardwareConfiguration.Name);
        }

        [Fact]
        public void V0003FileUpgradesWithAsParametersMovedAndRackProductCode()
        {
            V3.ProjectModule Module3(string name)
            {
                var module = new V3.ProjectModule { Name = name };
                foreach (uint n in new uint[] { 646, 647, 648, 670, 671 })
                    module.DdfParameterValues.Add(new V3.ProjectDdfParameterValue { Param_N = n, Value = "v" + n });
                return module;
            }
            var virtualRack = new V3.ProjectVirtualRack();
            virtualRack.ModuleInfoList.Add(Module3("AS332T"));
            virtualRack.ModuleInfoList.Add(Module3("AH560"));
            var entityRack = new V3.ProjectEntityRack { Name = "AHBP04M1-5A" };
            entityRack.SlotInfoList.Add(new V3.ProjectSlot { SlotIndex = 0, ModuleInfo = new V3.ProjectModule { Name = "AHPS05-5A" } });
            var node = new V3.ProjectNode { IsMaster = true };
            node.VirtualRackInfoList.Add(virtualRack);
            node.EntityRackInfoList.Add(entityRack);
            var project = new V3.ProjectStructure { Name = "Line3", Stations = new[] { new V3.ProjectStation { MasterNode = node } }.ToList() };

            var result = V8.ProjectStructure.LoadProject(Write("Line3.hwc", project.GetSerializeProjectString()));

            Assert.True(result.Result, result.ErrorMessage);
            Assert.Equal("0003", result.ReturnValue.OriginalProjectFileVersion);
            var master = result.ReturnValue.Stations[0].MasterNode;
            var modules = master.VirtualRackInfoList[0].ModuleInfoList;
            // For the AS module, 647 takes 648's value and 669 takes 670's, while 646 and 671
            // stay. The AH module keeps all five unchanged.
            Assert.Equal(new[] { "646:v646", "647:v648", "669:v670", "671:v671" },
                modules[0].ProjectHardwareConfiguration.DdfParameterValues.Select(p => p.Param_N + ":" + p.Value));
            Assert.Equal(new uint[] { 646, 647, 648, 670, 671 }, modules[1].ProjectHardwareConfiguration.DdfParameterValues.Select(p => p.Param_N));
            Assert.Equal("0x000000012003", master.EntityRackInfoList[0].ProdCode);
            Assert.Equal("AHPS05-5A", master.EntityRackInfoList[0].SlotInfoList[0].ModuleInfo.ProjectHardwareConfiguration.Name);
        }

        [Fact]
        public void V0006FileWithEtherCatNetworkUpgradesToNewest()
        {
            var network = new V6.ProjectEcatNetwork(Guid.NewGuid()) { Protocol = V6.ProtocolType.EtherCAT };
            network.Master.SyncCycleTime = V6.CycleTime.CycleTime2000;
            var slave = new V6.ProjectNodeInfo_ECAT_Device { UserDefinedName = "Drive1" };
            slave.ProjectInformation.VendorId = 0x1DD;
            slave.Slots.Add(new V6.ProjectEcatSlot { Index = 0, ModuleIdent = 7 });
            network.Slaves.Add(slave);
            var station = new V6.ProjectStation { MasterNode = new V6.ProjectNode() };
            station.EcatNetworks.Add(network);
            var project = new V6.ProjectStructure { Name = "Line6" };
            project.Stations.Add(station);

            var result = V8.ProjectStructure.LoadProject(Write("Line6.hwc", project.GetSerializeProjectString()));

            Assert.True(result.Result, result.ErrorMessage);
            Assert.Equal("0006", result.ReturnValue.OriginalProjectFileVersion);
            var upgraded = result.ReturnValue.Stations[0].EcatNetworks[0];
            // The enum CycleTime2000 becomes the plain number 2000.
            Assert.Equal(2000u, upgraded.Master.SyncCycleTime);
            Assert.Equal(0x1DDu, upgraded.Slaves[0].ProjectInformation.VendorId);
            Assert.NotNull(upgraded.Slaves[0].Slots[0].ModuleId);
        }

        private static string TagText(string checkSum)
        {
            // CheckSum is computed over the rest of this text, so any change here means
            // recalculating the value in the test below.
            return "[IOMappingInfo]\r\nVersion=8\r\nIOMappingCount=1\r\nIOMappingNoNameCount=1\r\n" + checkSum +
                   "[0]\r\nTagName=Start\r\nTagComment=start button\r\nTagType=Hardware_Normal_Exchange\r\nTagDataType=BOOL\r\nTagLength=1\r\n" +
                   "TagAddress=X0.0\r\nTagGuid=11111111-1111-1111-1111-111111111111\r\nTargetGuid=22222222-2222-2222-2222-222222222222\r\n" +
                   "[NoName_0]\r\nTagType=IOLink_Process_Data\r\nTagGuid=33333333-3333-3333-3333-333333333333\r\nTargetGuid=22222222-2222-2222-2222-222222222222\r\n";
        }

        [Fact]
        public void SavedProjectLoadsAgainWithTagFileBesideIt()
        {
            var project = new V8.ProjectStructure { Name = "Line8", Version = new Version(2, 0) };
            project.Stations.Add(new V8.ProjectStation { MasterNode = new V8.ProjectNode { Name = "CPU" } });
            string hwc = Write("Line8.hwc", project.GetSerializeProjectString());
            // CRC-16 of the text without the CheckSum and Edited keys.
            Write("Line8.tag", TagText("CheckSum=38150\r\nEdited=1\r\n"));

            var result = V8.ProjectStructure.LoadProject(hwc);

            Assert.True(result.Result, result.ErrorMessage);
            Assert.Equal("0008", result.ReturnValue.OriginalProjectFileVersion);
            Assert.Equal("CPU", result.ReturnValue.Stations[0].MasterNode.Name);
            // The NoName entry has no TagName and loads with an empty name.
            Assert.Equal(new[] { "Start", "" }, result.ReturnValue.TagInfoList.Select(t => t.TagName));
            Assert.Equal(V6.TagType.IOLink_Process_Data, result.ReturnValue.TagInfoList[1].TagType);
        }

        [Fact]
        public void TagFileWithWrongChecksumIsRefused()
        {
            var result = V8.ProjectStructure.LoadTag(Write("Bad.tag", TagText("CheckSum=12345\r\n")));

            Assert.False(result.Result);
            Assert.StartsWith(Message.FailedToLoadTagInfo, result.ErrorMessage);
        }

        [Theory]
        [InlineData("{\"PROJECT_FILE_VERSION\":\"0009\",\"Name\":\"x\"}", nameof(Message.FileTooNew))]
        [InlineData("{\"PROJECT_FILE_VERSION\":\"0007\",\"Name\":\"x\"}", nameof(Message.FileTooNew))]
        [InlineData("{\"PROJECT_FILE_VERSION\":\"0002\",\"Name\":\"x\"}", nameof(Message.UnknownError))]
        [InlineData("{\"Name\":\"x\"}", nameof(Message.UnknownError))]
        public void FileOfNewerMissingOrNoVersionIsRefused(string json, string message)
        {
            // Project files are AES-encrypted Base64 text, so the JSON is encrypted here to reach
            // the version check.
            Assert.True(json.TryAesEncryptToBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out string text));

            var result = V8.ProjectStructure.LoadProject(Write("Other.hwc", text));

            Assert.False(result.Result);
            // Message members are static, so the expected text follows the current language
            // resources.
            Assert.Equal(typeof(Message).GetProperty(message).GetValue(null), result.ErrorMessage);
        }

        [Fact]
        public void DamagedFileIsRefusedAsCorrupted()
        {
            string text = new V8.ProjectStructure { Name = "Line8" }.GetSerializeProjectString();

            // Cut in half with a stray character, the text must fail as corrupted rather than as
            // an unknown error.
            var result = V8.ProjectStructure.LoadProject(Write("Damaged.hwc", text.Substring(0, text.Length / 2) + "#"));

            Assert.False(result.Result);
            Assert.Equal(Message.CorruptedFile, result.ErrorMessage);
        }

        [Fact]
        public void EtherCatNetworkJsonOfOlderVersionLoadsAsNewest()
        {
            var network = new V6.ProjectEcatNetwork(Guid.NewGuid());
            network.Master.SyncCycleTime = V6.CycleTime.CycleTime1000;
            network.Slaves.Add(new V6.ProjectNodeInfo_ECAT_Device { UserDefinedName = "IO1" });

            var result = V8.ProjectEcatNetwork.LoadProjectEcatNetwork("0006", network.GetSerializeProjectString());
            // The upgraded network is saved and reloaded as 0008, so the upgraded output must
            // itself be a valid newest file. Its Id must survive.
            var again = V8.ProjectEcatNetwork.LoadProjectEcatNetwork("0008", result.ReturnValue.GetSerializeProjectString());

            Assert.True(again.Result, again.ErrorMessage);
            Assert.Equal(network.Id, again.ReturnValue.Id);
            Assert.Equal(1000u, again.ReturnValue.Master.SyncCycleTime);
            Assert.Equal("IO1", again.ReturnValue.GetSlavesNodeEsiInfoList().Single().Name);
        }

        [Fact]
        public void StandaloneEtherCatProjectLoadsFromTextAndFromSavedFile()
        {
            const string text = "{\"PROJECT_FILE_VERSION\":\"0008\",\"Name\":\"Cell\",\"EcatModuleInfos\":[{\"DeviceName\":\"AS-FEN02\",\"EcatNetwork\":{\"Slaves\":[{\"UserDefinedName\":\"IO1\"}]}}]}";

            var fromText = V8.ProjectEcatStandaloneStructure.LoadEcatNetworkStandaloneProject(text, false, false, false);
            Assert.True(fromText.Result, fromText.ErrorMessage);
            string path = Path.Combine(_dir, "Cell.ecat");
            File.WriteAllText(path, fromText.ReturnValue.GetSerializeProjectString(), Encoding.ASCII);
            // The same loader took text above and takes a file path here, with different flags.
            var fromFile = V8.ProjectEcatStandaloneStructure.LoadEcatNetworkStandaloneProject(path, true, true, true);

            Assert.True(fromFile.Result, fromFile.ErrorMessage);
            Assert.Equal("Cell", fromFile.ReturnValue.Name);
            Assert.Equal("IO1", fromFile.ReturnValue.EcatModuleInfos.Single().EcatNetwork.Slaves.Single().UserDefinedName);
        }
    }
}

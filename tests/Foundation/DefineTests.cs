/*
 * Checks definitions shared across the program: enum display names and keywords, culture mapping,
 * protocol colours, environment settings through their serialized form, project data paths,
 * machine-code lookup tables, and the packing of the AH5x0 trigger block. Every test calls the
 * static or instance members and asserts results, with no external devices. The settings test
 * works on a deserialized copy of the singleton, so the live instance is not changed.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Define.Project;
using Obledex.PLC.Define.Protocol.Communication;
using Obledex.PLC.Define.Protocol.HWCONFIG;
using Obledex.PLC.Define.Protocol.HWCONFIG.Ddf;
using Obledex.PLC.Define.Protocol.HWCONFIG.MappingTable;
using Obledex.PLC.ProjectFile.V0006;
using Xunit;

namespace Obledex.Tests.Foundation
{
    public class DefineTests
    {
        [Fact]
        public void EnumCatalogueKeywordsGroupsAndDisplayNames()
        {
            // ONLINE_NOMATCH has a display name of its own, while ISCUT falls back to its enum
            // name.
            Assert.Equal("Not matched", RackState.ONLINE_NOMATCH.GetDisplayName());
            Assert.Equal("ISCUT", RackState.ISCUT.GetDisplayName());
            Assert.Equal("Hardware Configuration", BuilderType.HWCONFIG.GetDisplayName());
            Assert.Equal("Chinese (Traditional)", EnvironmentSettingLanguage.ChineseTraditional.GetDisplayName());
            Assert.Equal("031F000E0100", EdsModule.AHCPU501_EN.GetPrimaryKeyword());
            // An AH5x1 check on a string that has extra text after the primary keyword still
            // succeeds.
            Assert.True(MapEds.IsAh5x1Series("031F000E0100 v2"));
            Assert.Contains(AhBackplane.AHBP12M1_5A, EnumExtension.GetEnumListFromGroupKeys<AhBackplane>(new[] { "MBD", "0" }));
            // The product code is matched as the hex text "0x0107".
            Assert.Equal(FunctionCardSlotType.AS_FEN02, EnumExtension.GetEnumValueFromProductCode<FunctionCardSlotType>("0x0107"));

            InternationalInfo.ConvertCultureNameToSupportedCultureInfo("zh-TW", out var language, out var culture);
            Assert.Equal(EnvironmentSettingLanguage.ChineseTraditional, language);
            Assert.Equal("zh-TW", culture.Name);
            // A culture with no supported language of its own, en-GB, falls back to English.
            InternationalInfo.ConvertCultureNameToSupportedCultureInfo("en-GB", out language, out culture);
            Assert.Equal(EnvironmentSettingLanguage.English, language);
        }

        [Fact]
        public void ProtocolColoursComeFromDefaultsUntilSet()
        {
            // Built with true, the picker holds an entry for every ProtocolType, so its count
            // equals the enum's count.
            var colors = new ColorPickInfo(true);
            Assert.Equal(EnumExtension.GetEnumList<ProtocolType>().Count, colors.ProtocolColors.Count());
            Assert.Equal(MapProtocolToColor.GetDefaultColorByProtocolType(ProtocolType.EtherNetIp), colors.GetColorByProtocol(ProtocolType.EtherNetIp));
            Assert.NotEqual(Color.Empty, colors.GetColorByProtocol(ProtocolType.Modbus));
            // This protocol has no default colour, which is why Modbus is checked against
            // Color.Empty and this one is not.
            Assert.Equal(Color.Empty, MapProtocolToColor.GetDefaultColorByProtocolType(ProtocolType.ObledexHwConfig));
            // Adding a colour for a protocol that already has one replaces the old colour.
            colors.AddProtocolColor(ProtocolType.Modbus, Color.FromArgb(1, 2, 3));
            Assert.Equal(Color.FromArgb(1, 2, 3), colors.GetColorByProtocol(ProtocolType.Modbus));
        }

        [Fact]
        public void EnvironmentSettingsHaveDefaultsAndSurviveTheirFileFormat()
        {
            var settings = EnvironmentSettingInfo.Instance;
            Assert.Same(settings, EnvironmentSettingInfo.Instance);
            Assert.True(settings.GeneralInfo.NeedToAttachmentFileWhenSaving);
            Assert.NotEmpty(settings.ColorPickInfo.ProtocolColors);

            // A copy read from the file format is changed, so the machine's saved settings stay as they are.
            var copy = settings.SerializeObject(false).DeserializeObject<EnvironmentSettingInfo>();
            // The row added under the last-form-position key is what EnableLastFormPosition reads
            // after the round trip.
            copy.GeneralInfo.AddRow(EnvironmentSettingGeneralInfo.USING_LAST_FORM_POSITION, false);
            copy.GeneralInfo.SetComboboxRow(EnvironmentSettingGeneralInfo.THEME_STYLE, EnvironmentSettingThemeStyle.Dark);
            copy.ColorPickInfo.AddProtocolColor(ProtocolType.DNP3, Color.FromArgb(10, 20, 30));
            copy.InternationalInfo.NewLanguage = EnvironmentSettingLanguage.Turkish;

            // The copy is serialized once more so that each change is checked after it has passed
            // through the file format.
            var back = copy.SerializeObject(false).DeserializeObject<EnvironmentSettingInfo>();
            Assert.False(back.GeneralInfo.EnableLastFormPosition);
            Assert.Equal(EnvironmentSettingThemeStyle.Dark, back.GeneralInfo.Skin);
            Assert.Equal(Color.FromArgb(10, 20, 30), back.ColorPickInfo.GetColorByProtocol(ProtocolType.DNP3));
            Assert.Equal(EnvironmentSettingLanguage.Turkish, back.InternationalInfo.NewLanguage);
            // The Turkish language's primary keyword is its culture name.
            Assert.Equal("tr-TR", EnvironmentSettingLanguage.Turkish.GetPrimaryKeyword());
        }

        [Fact]
        public void ProjectInfoPathsHangUnderTheProjectDataFolder()
        {
            Assert.Equal(Path.Combine(ProjectInfo.PROJECT_DATA_PATH, "Data", "HWCONFIG.json"), ProjectInfo.DATABASE_PATH);
            Assert.Equal(Path.Combine(ProjectInfo.PROJECT_DATA_PATH, "Data", "Description File", "IODD"), ProjectInfo.DESCRIPTION_PATH_IODD);
            Assert.Equal(Path.Combine(ProjectInfo.PROJECT_DATA_PATH, "Setting", "MainLayout.xml"), ProjectInfo.LAYOUT_XML_FILE_PATH);
            // The data folder sits under two fixed folder names, and every other path above hangs
            // from it.
            Assert.EndsWith(Path.Combine("Obledex Industrial Automation", "HWCONFIG"), ProjectInfo.PROJECT_DATA_PATH);
            bool changed = false;
            ProjectInfo.DeveloperModeChanged = () => changed = true;
            // Setting developer mode to the value it already has still calls DeveloperModeChanged.
            ProjectInfo.SetDeveloperMode(ProjectInfo.IsDeveloperMode);
            Assert.True(changed);
        }

        [Fact]
        public void LookupTables()
        {
            Assert.Equal("0001000002000002", MapMachineCodeToProductCode.GetProductCodeByMachineCode(0x3001).ReturnValue);
            Assert.Equal("0001000002000401", ((ModuleMachineCode)0x0401).GetProductCode());
            // An unknown machine code gives a result of false instead of a product code.
            Assert.False(MapMachineCodeToProductCode.GetProductCodeByMachineCode(0x1234).Result);
            Assert.Equal(Simulator.AS300, Simulators.GetCorrespondingSimulator(0x3003));
            Assert.False(Simulators.IsSimulator(0xFFFF));
            // 0xE003 counts as AH5x0 but not AH5x1, so the two series tests do not overlap for
            // this code.
            Assert.True(MapAhSeries.IsAh5x0(0xE003));
            Assert.False(MapAhSeries.IsAh5x1(0xE003));
            Assert.Equal(FunctionCardBoxType.FEN02CardBox, FunctionCardMap.GetBoxFitsSlot(FunctionCardSlotType.AS_FEN02));
            // A device name it does not know, even one padded with spaces, falls back to
            // TwoCardBox.
            Assert.Equal(FunctionCardBoxType.TwoCardBox, FunctionCardMap.GetBoxTypeFromDeviceName(" other "));
            Assert.True(FunctionCardMap.IsTwoSlotFunctionCard("AS-FEN02"));
            Assert.True(ModuleUtility.IsMainModule(1, 0));
        }

        [Fact]
        public void Ah5x0TriggerBlockPacksBigEndianAndUnpacksItsFlags()
        {
            var block = new AH5x0TriggerConfigurationInfo
            {
                NameLength = 3, TriggerAddress = 300, TriggerTimer = 0x0102, TriggerValue = 7,
                Name = new byte[] { (byte)'a', (byte)'b', (byte)'c' }, Attachment_1 = 1, UserMessageEnable = true,
                AttachAddress = new uint[] { 0x01020304, 5 }, AttachLength = new ushort[] { 9, 10 },
            };
            byte[] data = block.Pack();
            // The packed block is always 108 bytes, whatever the length of the name.
            Assert.Equal(108, data.Length);
            // Byte 3 holds the packed flags. Only Attachment_1 and UserMessageEnable are set,
            // which gives 0xA0.
            Assert.Equal(0xA0, data[3]);
            // From offset 8 the fields are big-endian: the address 300 is 00 00 01 2C, the timer
            // is 01 02, the value is 00 07, and the name starts at offset 16.
            Assert.Equal(new byte[] { 0, 0, 1, 0x2C, 1, 2, 0, 7, (byte)'a' }, data.Skip(8).Take(9).ToArray());
            // The name field is zero-padded past its three letters.
            Assert.Equal(0, data[17 + 2]);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, data.Skip(96).Take(4).ToArray());

            var back = new AH5x0TriggerConfigurationInfo();
            Assert.True(back.Unpack(data));
            Assert.Equal(300u, back.TriggerAddress);
            Assert.Equal((ushort)10, back.AttachLength[1]);
            Assert.Equal(1, back.Attachment_1);
            Assert.True(back.UserMessageEnable);
            Assert.False(back.ErrorLogEnable);
            // Unpack always returns the name as a 16-byte field, not trimmed to NameLength.
            Assert.Equal(16, back.Name.Length);
            // Input one byte short of 108 is rejected.
            Assert.False(back.Unpack(new byte[107]));
        }
    }
}

/*
 * Loads and saves encrypted project files of format version 0006, and upgrades older ones.
 * LoadProject decrypts the file and reads its stored version. A current file is deserialized
 * directly and its sibling tag file is read through LoadTag. An older file goes to the older
 * loader, and GetStructureV0006 maps the result after first renumbering power-module sync ids.
 * Both paths end in HotFix_ModuleId, which fills missing slot module ids, and
 * GetSerializeProjectString reverses the process by serializing to JSON and encrypting with the
 * same key LoadProject decrypts with.
 */
using AutoMapper;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Common.Utility.IO;
using Obledex.PLC.Language;
using Obledex.PLC.ProjectFile.Setting;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using V0005 = Obledex.PLC.ProjectFile.V0004;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// Root of a version 0006 project: stations and metadata go into the encrypted project file,
    /// while tags live in a separate .tag file and are kept out of the JSON.
    /// </summary>
    public sealed class ProjectStructure : IProjectFile
    {
        /// <summary>
        /// 原始專案檔的專案檔版本。
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string OriginalProjectFileVersion { get; private set; } = PROJECT_FILE_VERSION;

        public ProjectStructure()
        {
            // Both lists start empty rather than null, so a new project can be filled and saved
            // without null checks; LoadProject later replaces TagInfoList with the tags it reads.
            TagInfoList = new List<TagInfo>();
            Stations = new List<ProjectStation>();
        }

        public string Name { get; set; }

        public string Remarks { get; set; }

        public Version Version { get; set; }

        public string ReleaseDate { get; set; }

        public string ProjectVersion { get; set; }

        public bool IsTestVersion { get; set; }

        public string DatabaseVersion { get; set; }

        public IList<ProjectStation> Stations { get; set; }

        /// <summary>
        /// The JsonProperty attribute makes Newtonsoft write this static field into the saved JSON,
        /// which is where LoadProject reads the stored version back from through
        /// tcs.PROJECT_FILE_VERSION.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public static readonly string PROJECT_FILE_VERSION = "0006";

        /// <summary>
        /// Tags are excluded from the project JSON; on the current-version path they are loaded
        /// from the .tag file beside the project file.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<TagInfo> TagInfoList { get; set; }

        /// <summary>
        /// 載入專案
        /// </summary>
        /// <param name="hwcPath"></param>
        /// <returns></returns>
        public static MyResult<ProjectStructure> LoadProject(string hwcPath)
        {
            ProjectStructure projectStructure = null;
            // Reading and decrypting run before the try block, so an exception from ReadAllText,
            // such as a missing file, reaches the caller instead of becoming UnknownError; a
            // decryption that reports failure returns CorruptedFile.
            var json = File.ReadAllText(hwcPath, Encoding.UTF8);
            var success = json.TryAesDecryptFromBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out var originalString);
            if (!success) return MyResult<ProjectStructure>.Failure(Message.CorruptedFile);
            // Parsed into a dynamic object only to read the stored version before choosing a
            // loader; a missing version property throws inside the try and yields UnknownError.
            dynamic tcs = originalString.DeserializeObjectByLoose<object>();

            try
            {
                var currentIntVersion = int.Parse(PROJECT_FILE_VERSION);
                string originalVersion = tcs.PROJECT_FILE_VERSION.ToString();
                // Versions are compared as strings first, then as integers: "0005" parses to 5,
                // which is not above 6, so the file is upgraded, while "0007" or a non-numeric
                // value returns FileTooNew. A string such as "6" differs from "0006" but is not
                // greater, so it also takes the upgrade path.
                if (originalVersion != PROJECT_FILE_VERSION)
                {
                    if (!int.TryParse(originalVersion, out var originalIntVersion) || originalIntVersion > currentIntVersion) return MyResult<ProjectStructure>.Failure(Message.FileTooNew);
                    // The older loader reads the same file path again itself, and its failure
                    // message is passed through unchanged.
                    var projectV0005Result = V0005.ProjectStructure.LoadProject(hwcPath);
                    if (!projectV0005Result.Result)
                    {
                        return MyResult<ProjectStructure>.Failure(projectV0005Result.ErrorMessage);
                    }
                    var projectStructureResult = GetStructureV0006(projectV0005Result.ReturnValue);
                    if (!projectStructureResult.Result)
                    {
                        return MyResult<ProjectStructure>.Failure(projectStructureResult.ErrorMessage);
                    }
                    projectStructure = projectStructureResult.ReturnValue;
                    // Only upgraded projects record the older version string here; directly loaded
                    // ones keep the default current version, and JsonIgnore keeps this value out
                    // of saved output.
                    projectStructure.OriginalProjectFileVersion = originalVersion;
                    //在這邊做轉換，不要放進GetStructureV0006()裡，因為若放GetStructureV0006()會是V0006專屬的轉換程式碼
                    //其他專案檔版本的轉換應該抽出去放到共用的地方
                    //如果舊的專案檔早於0006，在這邊可以放它的轉換
                }
                else
                {
                    projectStructure = originalString.DeserializeObject<ProjectStructure>();
                    var fileName = Path.GetFileNameWithoutExtension(hwcPath);
                    var dir = Path.GetDirectoryName(hwcPath);
                    // The tag file shares the project file's folder and base name, for example
                    // proj.hwc gives proj.tag in the same folder.
                    var tagPath = Path.Combine(dir, $"{fileName}.tag");

                    var tagInfoResult = LoadTag(tagPath);

                    if (!tagInfoResult.Result) return MyResult<ProjectStructure>.Failure(tagInfoResult.ErrorMessage);

                    projectStructure.TagInfoList = tagInfoResult.ReturnValue;
                }
                // Runs after both branches, so upgraded projects get the same slot module id
                // repair as current ones.
                HotFix_ModuleId(projectStructure);
                return MyResult<ProjectStructure>.OK(projectStructure);
            }
            catch (Exception ex)
            {
                Debug.Fail(ex.Message);
                return MyResult<ProjectStructure>.Failure(Message.UnknownError);//如果不是上面已知的錯誤，視為未知錯誤
            }
        }

        /// <summary>
        /// Reads tags from an INI file whose IOMappingInfo section holds the version, checksum and
        /// counts. Named tags sit in sections "0" to count-1 and unnamed tags in sections
        /// "NoName_0" onward. An absent file returns OK with an empty list, and version, checksum
        /// or parse errors return Failure.
        /// </summary>
        public static MyResult<List<TagInfo>> LoadTag(string tagPath)
        {
            List<TagInfo> tagInfoList = new List<TagInfo>();
            if (!File.Exists(tagPath)) return MyResult<List<TagInfo>>.OK(tagInfoList);//tag不存在表示沒有任何tag，視為Ok
            Ini ini = new Ini(tagPath);
            try
            {
                var tagInfoVersion = ini.ReadInteger("IOMappingInfo", "Version", 0);
                var checksum = ini.ReadInteger("IOMappingInfo", "CheckSum", 0);
                // Version 1 skips the checksum and is treated as the current version; any other
                // value goes through the checksum test and must then equal 6. A missing Version
                // key reads as 0, which fails below as older than current.
                if (tagInfoVersion == 1) tagInfoVersion = int.Parse(PROJECT_FILE_VERSION);//1是代表Init無版本檢查，所以tag若沒記錄version，設為現在版本
                else
                {
                    var count1 = ini.ReadInteger("IOMappingInfo", "IOMappingCount", 0);
                    //檢查checksum
                    if (checksum != 0)
                    {
                        // Both keys are removed from the loaded INI before hashing, so the CRC
                        // covers only the remaining text; a stored checksum of 0 skips the test
                        // entirely.
                        ini.DeleteKey("IOMappingInfo", "CheckSum");
                        ini.DeleteKey("IOMappingInfo", "Edited");
                        var text = ini.GetFullText();
                        // The CRC is computed over the Encoding.Default bytes of the text, so the
                        // stored value only matches when the text encodes to the same bytes it was
                        // written with.
                        var byteArr = Encoding.Default.GetBytes(text);
                        var calculateChecksum = (int)byteArr.ToList().CalculateCRCCheckSum();
                        if (!checksum.Equals(calculateChecksum))
                            return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo + " (Checksum error!)");
                    }
                }
                if (tagInfoVersion < int.Parse(PROJECT_FILE_VERSION)) return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);
                if (tagInfoVersion > int.Parse(PROJECT_FILE_VERSION)) return MyResult<List<TagInfo>>.Failure(Message.FileTooNew);

                var count = ini.ReadInteger("IOMappingInfo", "IOMappingCount", 0);
                for (int i = 0; i < count; i++)
                {
                    AddTagInfo(i.ToString());
                }
                // Unnamed tags are counted separately and appended after the named ones, so the
                // list holds all numbered sections first.
                var noNameCount = ini.ReadInteger("IOMappingInfo", "IOMappingNoNameCount", 0);
                for (int i = 0; i < noNameCount; i++)
                {
                    AddTagInfo("NoName_" + i.ToString());
                }
            }
            catch (Exception ex)
            {
                Debug.Fail(ex.Message);
                return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);
            }
            return MyResult<List<TagInfo>>.OK(tagInfoList);

            // Local function that shares ini and tagInfoList with LoadTag. Keys absent from a
            // section read as an empty string or 0, so a tag missing newer properties still loads
            // its other fields.
            void AddTagInfo(string section)
            {
                var o_tagInfo = new TagInfo();
                var tagName = ini.ReadString(section, "TagName", string.Empty);
                var tagComment = ini.ReadString(section, "TagComment", string.Empty);
                var tagType = ini.ReadString(section, "TagType", string.Empty);
                var tagDataType = ini.ReadString(section, "TagDataType", string.Empty);
                var tagLength = ini.ReadInteger(section, "TagLength", 0);
                var tagAddress = ini.ReadString(section, "TagAddress", string.Empty);
                var tagDescription = ini.ReadString(section, "TagDescription", string.Empty);
                var tagLocation = ini.ReadString(section, "TagLocation", string.Empty);
                var tagGuid = ini.ReadString(section, "TagGuid", string.Empty);
                var tagTargetGuid = ini.ReadString(section, "TargetGuid", string.Empty);
                //如果升版有新增Property，舊的tag沒有那些Property，那ini.ReadString()會回傳""

                o_tagInfo.TagName = tagName;
                o_tagInfo.TagComment = tagComment;
                o_tagInfo.TagType = EnumExtension.GetEnumValueFromPrimaryKeyword<TagType>(tagType);
                o_tagInfo.TagDataType = tagDataType;
                o_tagInfo.TagLength = tagLength;
                o_tagInfo.TagAddress = tagAddress;
                o_tagInfo.TagDescription = tagDescription;
                o_tagInfo.TagLocation = tagLocation;
                // Guid.Parse throws on an empty or malformed value, so a tag without TagGuid or
                // TargetGuid makes the whole load fail through the catch with FailedToLoadTagInfo.
                o_tagInfo.TagGuid = Guid.Parse(tagGuid);
                o_tagInfo.TargetGuid = Guid.Parse(tagTargetGuid);

                tagInfoList.Add(o_tagInfo);
            }
        }

        /// <summary>
        /// Mirrors LoadProject: it serializes to JSON, including PROJECT_FILE_VERSION but not tags,
        /// then AES-encrypts to Base64 with the same key. It returns null when encryption reports
        /// failure or anything throws, so callers must check for null before writing.
        /// </summary>
        public string GetSerializeProjectString()
        {
            try
            {
                var serializedString = JsonExtension.SerializeObject<ProjectStructure>(this, false);
                var success = serializedString.TryAesEncryptToBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out var encryptString);
                if (success) return encryptString;
                return null;
            }
            catch (Exception ex)
            {
                Debug.Fail("Saving project failed: " + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Changes the older structure's power-module sync ids in place first, then maps the whole
        /// object graph onto the 0006 types; the configuration is rebuilt on every call. It always
        /// returns OK, and a mapping exception goes up to LoadProject's catch.
        /// </summary>
        private static MyResult<ProjectStructure> GetStructureV0006(V0005.ProjectStructure structureV0005)
        {
            ChangePowerModulesSyncId(structureV0005);
            var config = new MapperConfiguration(cfg =>
            {
                //要在這邊說明整個Structure如何轉過來
                //轉換時這個檔案的namespace不能使用using避免ambiguous的問題
                //之前沒有分class檔時，用Mapper都不會有問題
                //現在分class檔，Mapper就會有ambiguous的問題，所以要def都要加namespace修飾
                cfg.CreateMap<V0005.ProjectDdfDataExchangeInfoRow, ProjectDdfDataExchangeInfoRow>();
                cfg.CreateMap<V0005.ProjectDdfDataExchangeInfo, ProjectDdfDataExchangeInfo>();
                cfg.CreateMap<V0005.ProjectDdfDataExchange, ProjectDdfDataExchange>();
                cfg.CreateMap<V0005.ProjectDdfParameterValue, ProjectDdfParameterValue>();
                cfg.CreateMap<V0005.ProjectDeviceRangeInformation, ProjectDeviceRangeInformation>();
                cfg.CreateMap<V0005.ProjectDeviceRange, ProjectDeviceRange>();
                cfg.CreateMap<V0005.ProjectIoLinkDevice, ProjectIoLinkDevice>();
                cfg.CreateMap<V0005.ProjectIoLinkIoddParameter, ProjectIoLinkIoddParameter>();
                cfg.CreateMap<V0005.ProjectIoLinkMaster, ProjectIoLinkMaster>();
                cfg.CreateMap<V0005.ProjectHardwareConfguration, ProjectHardwareConfguration>();
                cfg.CreateMap<V0005.ProjectPortEtherNetIp, ProjectPortEtherNetIp>();
                cfg.CreateMap<V0005.ProjectEipDeviceParameter, ProjectEipDeviceParameter>();
                cfg.CreateMap<V0005.ProjectEipDataExchangeInfoRow, ProjectEipDataExchangeInfoRow>();
                cfg.CreateMap<V0005.ProjectEipDataExchangeInfo, ProjectEipDataExchangeInfo>();
                cfg.CreateMap<V0005.ProjectEipDataExchangeTable, ProjectEipDataExchangeTable>();
                cfg.CreateMap<V0005.ProjectEtherNetIp, ProjectEtherNetIp>();
                cfg.CreateMap<V0005.ProjectModule, ProjectModule>();
                cfg.CreateMap<V0005.ProjectSlot, ProjectSlot>();
                cfg.CreateMap<V0005.ProjectEntityRack, ProjectEntityRack>();
                cfg.CreateMap<V0005.ProjectVirtualRack, ProjectVirtualRack>();
                cfg.CreateMap<V0005.ProjectNode, ProjectNode>();
                // The base interface map with Include lets AutoMapper pick the matching 0006 class
                // when a member typed as IFieldBusNode holds one of these two concrete older
                // types.
                cfg.CreateMap<IFieldBusNode, IFieldBusNode>()
                    .Include<V0005.ProjectNodeInfo_EIP_Slave, ProjectNodeInfo_EIP_Slave>()
                    .Include<V0005.ProjectNodeInfo_EIP_AsRtu, ProjectNodeInfo_EIP_AsRtu>();
                cfg.CreateMap<V0005.ProjectNodeInfo_EIP_Slave, ProjectNodeInfo_EIP_Slave>();
                cfg.CreateMap<V0005.ProjectNodeInfo_EIP_AsRtu, ProjectNodeInfo_EIP_AsRtu>();
                cfg.CreateMap<V0005.ProjectNodeInfo_EIP_Master, ProjectNodeInfo_EIP_Master>();
                cfg.CreateMap<V0005.ProjectBus, ProjectBus>();
                cfg.CreateMap<V0005.BuildingBlock, BuildingBlock>();
                cfg.CreateMap<V0005.ProjectConnection, ProjectConnection>();
                cfg.CreateMap<V0005.ProjectNetworkEtherNetIP, ProjectNetworkEtherNetIP>();
                // V0005 names V0004 here, which has no EtherCAT types, so no EtherCAT maps are made.
                cfg.CreateMap<V0005.ProjectStation, ProjectStation>();
                // Each nested type reached from the root needs its own map above; AutoMapper
                // throws at Map time when it meets an unmapped pair of differing types.
                cfg.CreateMap<V0005.ProjectStructure, ProjectStructure>();
                cfg.CreateMap<V0005.TagInfo, TagInfo>();

            });
            var mapper = config.CreateMapper();
            var structureV0006 = mapper.Map<ProjectStructure>(structureV0005);

            return MyResult<ProjectStructure>.OK(structureV0006);
        }

        /// <summary>
        /// Gives each power module a distinct negative SyncId within its station, counting down
        /// from -1 across entity-rack slots first and virtual-rack modules after. For a station
        /// with two power modules in entity racks and one in a virtual rack, the ids become -1, -2
        /// and -3; the next station starts again at -1.
        /// </summary>
        private static void ChangePowerModulesSyncId(V0005.ProjectStructure v0005)
        {
            foreach (var station in v0005.Stations)
            {
                if (station is null || station.MasterNode is null) continue;
                var i = -1;
                if (station.MasterNode.EntityRackInfoList != null)
                {
                    foreach (var rack in station.MasterNode.EntityRackInfoList)
                    {
                        if (rack is null) continue;
                        foreach (var slot in rack.SlotInfoList)
                        {
                            // Null links at any level, non-power modules and modules without a
                            // SyncId object are skipped and do not use up a number.
                            if (slot is null
                            || slot.ModuleInfo is null
                            || slot.ModuleInfo.ProjectHardwareConfiguration is null
                            || slot.ModuleInfo.ProjectHardwareConfiguration.IsPowerModule is false
                            || slot.ModuleInfo.SyncId is null) continue;
                            slot.ModuleInfo.SyncId.Value = i--;
                        }
                    }
                }
                if (station.MasterNode.VirtualRackInfoList != null)
                {
                    foreach (var rack in station.MasterNode.VirtualRackInfoList)
                    {
                        if (rack is null) continue;
                        foreach (var module in rack.ModuleInfoList)
                        {
                            if (module is null
                            || module.ProjectHardwareConfiguration is null
                            || module.ProjectHardwareConfiguration.IsPowerModule is false
                            || module.SyncId is null) continue;
                            module.SyncId.Value = i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 專案開啟後，進行的修正
        /// 不應該做太久或user不感知的修正
        /// </summary>
        /// <param name="projectStructure"></param>
        private static void HotFix_ModuleId(ProjectStructure projectStructure)
        {
            // Assigns a fresh Guid to each slot that has a ModuleIdent but no ModuleId; slots
            // already holding an id keep it, so once the project is saved with these ids, later
            // loads leave them unchanged.
            foreach (var stations in projectStructure.Stations)
            {
                foreach (var network in stations.EcatNetworks)
                {
                    foreach (var slave in network.Slaves)
                    {
                        foreach (var slot in slave.Slots)
                        {
                            if (slot.ModuleIdent.HasValue && !slot.ModuleId.HasValue)
                                slot.ModuleId = Guid.NewGuid();
                        }
                    }
                }
            }
        }
    }
}

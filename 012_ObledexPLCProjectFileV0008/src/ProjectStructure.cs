/*
 * Loads, upgrades and saves the "0008" project structure. LoadProject decrypts the file from
 * Base64 AES text with the project key and reads PROJECT_FILE_VERSION from a loosely parsed object
 * before choosing a path. A current-version file is deserialized directly and paired with tags
 * that LoadTag reads from the sibling .tag INI file. An older file is loaded by the previous
 * loader in the V0006 namespace (aliased V0007), has its power-module SyncIds renumbered, and is
 * copied into these types by the lazily built AutoMapper configuration. Both paths then assign
 * missing EtherCAT slot ModuleIds, and GetSerializeProjectString reverses the encryption for
 * saving.
 */
using AutoMapper;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Common.Utility.IO;
using Obledex.PLC.Language;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Obledex.PLC.ProjectFile.V0006;
using V0007 = Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    public sealed class ProjectStructure : IProjectFile
    {
        /// <summary>
        /// LoadProject reads this member back from the decrypted JSON as a string and compares it
        /// textually with this value to choose between direct deserialization and the upgrade path.
        /// </summary>
        [JsonProperty]
        public static readonly string PROJECT_FILE_VERSION = "0008";

        /// <summary>
        /// Defaults to "0008" and is replaced only on the upgrade path with the version text found
        /// in the file, so a converted project shows where it came from; JsonIgnore keeps it out of
        /// saved content.
        /// </summary>
        [JsonIgnore]
        public string OriginalProjectFileVersion { get; private set; } = PROJECT_FILE_VERSION;

        #region Constructor

        /// <summary>
        /// Both lists start empty so a project built in code can be filled and saved without null
        /// checks on TagInfoList or Stations.
        /// </summary>
        public ProjectStructure()
        {
            this.TagInfoList = new List<TagInfo>();
            this.Stations = new List<ProjectStation>();
        }

        #endregion

        #region Property
        public string Name { get; set; }
        public string Remarks { get; set; }
        public Version Version { get; set; }
        public string ReleaseDate { get; set; }
        public string ProjectVersion { get; set; }
        public bool IsTestVersion { get; set; }
        public string DatabaseVersion { get; set; }

        /// <summary>
        /// Serialized with the project; HotFix_ModuleId walks every station's EcatNetworks, Slaves
        /// and Slots after each load.
        /// </summary>
        public IList<ProjectStation> Stations { get; set; }

        /// <summary>
        /// Not part of the encrypted JSON: on the current-version path it comes from the .tag file
        /// through LoadTag, and on the upgrade path from the V0007.TagInfo map.
        /// </summary>
        [JsonIgnore]
        public List<TagInfo> TagInfoList { get; set; }

        /// <summary>
        /// Built on first access and kept in _mapper for later upgrades. Each map pairs a V0007
        /// type with the same-named type in this namespace. The Include calls let AutoMapper pick
        /// the derived map from the runtime source type, so a V0007.ProjectAsFFTP01 held in a
        /// ProjectFunctionCardBox member comes out as ProjectAsFFTP01 instead of the base type.
        /// </summary>
        [JsonIgnore]
        internal static AutoMapper.IMapper Mapper
        {
            get
            {
                if (_mapper == null)
                {
                    _mapper = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<V0007.ProjectDdfCertificate, ProjectDdfCertificate>();
                        cfg.CreateMap<V0007.ProjectDdfDataExchangeInfoRow, ProjectDdfDataExchangeInfoRow>();
                        cfg.CreateMap<V0007.ProjectDdfDataExchangeInfo, ProjectDdfDataExchangeInfo>();
                        cfg.CreateMap<V0007.ProjectDdfDataExchange, ProjectDdfDataExchange>();
                        cfg.CreateMap<V0007.ProjectDdfParameterValue, ProjectDdfParameterValue>();
                        cfg.CreateMap<V0007.ProjectDeviceRangeInformation, ProjectDeviceRangeInformation>();
                        cfg.CreateMap<V0007.ProjectDeviceRange, ProjectDeviceRange>();
                        cfg.CreateMap<V0007.ProjectIoLinkDevice, ProjectIoLinkDevice>();
                        cfg.CreateMap<V0007.ProjectIoLinkIoddParameter, ProjectIoLinkIoddParameter>();
                        cfg.CreateMap<V0007.ProjectIoLinkMaster, ProjectIoLinkMaster>();
                        cfg.CreateMap<V0007.ProjectHardwareConfguration, ProjectHardwareConfguration>();
                        cfg.CreateMap<V0007.ProjectFunctionCardBox, ProjectFunctionCardBox>().Include<V0007.ProjectAsFFTP01, ProjectAsFFTP01>();
                        cfg.CreateMap<V0007.ProjectPortEtherNetIp, ProjectPortEtherNetIp>();
                        cfg.CreateMap<V0007.ProjectEipDeviceParameter, ProjectEipDeviceParameter>();
                        cfg.CreateMap<V0007.ProjectEipDataExchangeInfoRow, ProjectEipDataExchangeInfoRow>();
                        cfg.CreateMap<V0007.ProjectEipDataExchangeInfo, ProjectEipDataExchangeInfo>();
                        cfg.CreateMap<V0007.ProjectEipDataExchangeTable, ProjectEipDataExchangeTable>();
                        cfg.CreateMap<V0007.ProjectEtherNetIp, ProjectEtherNetIp>();
                        cfg.CreateMap<V0007.ProjectModule, ProjectModule>();
                        cfg.CreateMap<V0007.ProjectSlot, ProjectSlot>();
                        cfg.CreateMap<V0007.ProjectEntityRack, ProjectEntityRack>();
                        cfg.CreateMap<V0007.ProjectVirtualRack, ProjectVirtualRack>();
                        cfg.CreateMap<V0007.ProjectNode, ProjectNode>();
                        cfg.CreateMap<V0007.ProjectAsFFTP01, ProjectAsFFTP01>();
                        cfg.CreateMap<V0007.ProjectCertificationItem, ProjectCertificationItem>();
                        cfg.CreateMap<V0007.ProjectLogInformation, ProjectLogInformation>();
                        cfg.CreateMap<V0007.ProjectLogRowData, ProjectLogRowData>();
                        cfg.CreateMap<V0007.ProjectLogTable, ProjectLogTable>();
                        cfg.CreateMap<V0007.ProjectServerCertification, ProjectServerCertification>();
                        cfg.CreateMap<V0007.ProjectDnp3DataExchangeInfo, ProjectDnp3DataExchangeInfo>();
                        cfg.CreateMap<V0007.ProjectDnp3DataExchangeTable, ProjectDnp3DataExchangeTable>();
                        // Members typed as the interface are mapped to the concrete EIP slave or
                        // AsRtu type that matches the source object; the Master node type has only
                        // its own map.
                        cfg.CreateMap<V0007.IFieldBusNode, IFieldBusNode>()
                            .Include<V0007.ProjectNodeInfo_EIP_Slave, ProjectNodeInfo_EIP_Slave>()
                            .Include<V0007.ProjectNodeInfo_EIP_AsRtu, ProjectNodeInfo_EIP_AsRtu>();
                        cfg.CreateMap<V0007.ProjectNodeInfo_EIP_Slave, ProjectNodeInfo_EIP_Slave>();
                        cfg.CreateMap<V0007.ProjectNodeInfo_EIP_AsRtu, ProjectNodeInfo_EIP_AsRtu>();
                        cfg.CreateMap<V0007.ProjectNodeInfo_EIP_Master, ProjectNodeInfo_EIP_Master>();
                        cfg.CreateMap<V0007.ProjectBus, ProjectBus>();
                        cfg.CreateMap<V0007.BuildingBlock, BuildingBlock>();
                        cfg.CreateMap<V0007.ProjectConnection, ProjectConnection>();
                        cfg.CreateMap<V0007.ProjectNetworkEtherNetIP, ProjectNetworkEtherNetIP>();
                        cfg.CreateMap<V0007.ProjectConnectTo, ProjectConnectTo>();
                        cfg.CreateMap<V0007.ProjectPortEtherCAT, ProjectPortEtherCAT>();
                        cfg.CreateMap<V0007.ProjectInformation, ProjectInformation>();
                        cfg.CreateMap<V0007.ProjectGroup, ProjectGroup>();
                        cfg.CreateMap<V0007.ProjectEcatSlot, ProjectEcatSlot>();
                        cfg.CreateMap<V0007.ProjectSlaveOptions, ProjectSlaveOptions>();
                        cfg.CreateMap<V0007.ProjectPdoEntryInfo, ProjectPdoEntryInfo>();
                        // PdoEntries is bound to the source member of the same name explicitly, in
                        // addition to the default name matching.
                        cfg.CreateMap<V0007.ProjectPdoInfo, ProjectPdoInfo>()
                            .ForMember(dest => dest.PdoEntries, opt => opt.MapFrom(src => src.PdoEntries));
                        cfg.CreateMap<V0007.ProjectPdoMapping, ProjectPdoMapping>();
                        cfg.CreateMap<V0007.ProjectInitCommand, ProjectInitCommand>();
                        cfg.CreateMap<V0007.ProjectParameter, ProjectParameter>();
                        cfg.CreateMap<V0007.ProjectDistributedClock, ProjectDistributedClock>();
                        cfg.CreateMap<V0007.ProjectIoMapping, ProjectIoMapping>();
                        cfg.CreateMap<V0007.ProjectNodeInfo_ECAT_DeviceBase, ProjectNodeInfo_ECAT_DeviceBase>()
                            .Include<V0007.ProjectNodeInfo_ECAT_SubDevice, ProjectNodeInfo_ECAT_SubDevice>()
                            .Include<V0007.ProjectNodeInfo_ECAT_Device, ProjectNodeInfo_ECAT_Device>();
                        cfg.CreateMap<V0007.ProjectNodeInfo_ECAT_SubDevice, ProjectNodeInfo_ECAT_SubDevice>();
                        cfg.CreateMap<V0007.ProjectNodeInfo_ECAT_Device, ProjectNodeInfo_ECAT_Device>();
                        // SyncCycleTime is given an explicit uint cast because the target member's
                        // type differs from the source's.
                        cfg.CreateMap<V0007.ProjectNodeInfo_ECAT_Master, ProjectNodeInfo_ECAT_Master>()
                            .ForMember(dest => dest.SyncCycleTime, opt => opt.MapFrom(src => (uint)src.SyncCycleTime));
                        cfg.CreateMap<V0007.ProjectEcatNetwork, ProjectEcatNetwork>();
                        cfg.CreateMap<V0007.ProjectStation, ProjectStation>();
                        // The top-level map walks Stations and the nested members through the maps
                        // above; the TagInfo map carries the tag list on the upgrade path, where
                        // no .tag file is read.
                        cfg.CreateMap<V0007.ProjectStructure, ProjectStructure>();
                        cfg.CreateMap<V0007.TagInfo, TagInfo>();
                    }).CreateMapper();
                }
                return _mapper;
            }
        }

        [JsonIgnore]
        private static AutoMapper.IMapper _mapper;
        #endregion

        #region Method
        /// <summary>
        /// Known failures come back as a Failure result with a message and are not thrown. Reading
        /// and decrypting the file happen before the try, so an exception from File.ReadAllText
        /// reaches the caller, while anything thrown after that, including by the upgrade mapping,
        /// becomes UnknownError.
        /// </summary>
        public static MyResult<ProjectStructure> LoadProject(string hwcPath)
        {
            ProjectStructure projectStructure = null;

            string content;
            // Text that does not decrypt with the project key is reported as CorruptedFile before
            // any JSON parsing.
            if (!File.ReadAllText(hwcPath, Encoding.UTF8).TryAesDecryptFromBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out content))
            {
                return MyResult<ProjectStructure>.Failure(Message.CorruptedFile);
            }

            // A dynamic object is used only to read the version before committing to a concrete
            // type; exceptions from that member access fall to the catch below.
            dynamic jsonObject = content.DeserializeObjectByLoose<object>();
            try
            {
                int v8 = int.Parse(PROJECT_FILE_VERSION);

                string fileVer = jsonObject.PROJECT_FILE_VERSION.ToString();

                if (fileVer != PROJECT_FILE_VERSION)
                {
                    int tempVer;
                    // Non-numeric or newer text is FileTooNew. "0009" parses to 9 > 8, so it is
                    // too new; "0005" parses to 5, so it is upgraded. "8" differs from "0008" as
                    // text but parses to 8, which is not greater than 8, so it still takes the
                    // upgrade path.
                    if (!int.TryParse(fileVer, out tempVer) || tempVer > v8)
                    {
                        return MyResult<ProjectStructure>.Failure(Message.FileTooNew);
                    }

                    // The previous loader reads the file from disk again and applies its own
                    // version checks, whose failure message is passed through.
                    MyResult<V0007.ProjectStructure> pv7 = V0007.ProjectStructure.LoadProject(hwcPath);
                    if (!pv7.Result)
                    {
                        return MyResult<ProjectStructure>.Failure(pv7.ErrorMessage);
                    }

                    var res = GetStructureV0008(pv7.ReturnValue);
                    if (!res.Result)
                    {
                        return MyResult<ProjectStructure>.Failure(res.ErrorMessage);
                    }

                    projectStructure = res.ReturnValue;
                    // Recorded after mapping, so the mapped object keeps the file's version text
                    // rather than "0008".
                    projectStructure.OriginalProjectFileVersion = fileVer;
                }
                else
                {
                    projectStructure = content.DeserializeObject<ProjectStructure>();

                    string tagFileName = Path.GetFileNameWithoutExtension(hwcPath);
                    // The tag file shares the project file's folder and base name with a ".tag"
                    // extension, e.g. proj.hwc gives proj.tag.
                    MyResult<List<TagInfo>> getTagInfo = LoadTag(Path.Combine(Path.GetDirectoryName(hwcPath), tagFileName + ".tag"));
                    if (!getTagInfo.Result)
                    {
                        return MyResult<ProjectStructure>.Failure(getTagInfo.ErrorMessage);
                    }
                    projectStructure.TagInfoList = getTagInfo.ReturnValue;
                }

                // Runs on both paths, so an upgraded project and a current one both leave here
                // with slot ModuleIds filled.
                HotFix_ModuleId(projectStructure);

                return MyResult<ProjectStructure>.OK(projectStructure);
            }
            catch (Exception)
            {
                return MyResult<ProjectStructure>.Failure(Message.UnknownError);
            }
        }

        /// <summary>
        /// A missing tag file is not an error: the result is OK with an empty list. Otherwise the
        /// IOMappingInfo section must pass the checksum and version checks before any tag section
        /// is read.
        /// </summary>
        public static MyResult<List<TagInfo>> LoadTag(string tagPath)
        {
            List<TagInfo> tagInfoList = new List<TagInfo>();
            if (!File.Exists(tagPath))
            {
                return MyResult<List<TagInfo>>.OK(tagInfoList);
            }

            Ini ini = new Ini(tagPath);
            // Reads one tag section into tagInfoList. A missing TagGuid or TargetGuid key reads as
            // empty text, which Guid.Parse rejects, and the outer catch turns that into
            // FailedToLoadTagInfo.
            void SetTagInfoList(string section)
            {
                TagInfo tagInfo = new TagInfo();
                var tagname = ini.ReadString(section, "TagName", string.Empty);
                var comment = ini.ReadString(section, "TagComment", string.Empty);
                var type = ini.ReadString(section, "TagType", string.Empty);
                var datatype = ini.ReadString(section, "TagDataType", string.Empty);
                var length = ini.ReadInteger(section, "TagLength", 0);
                var address = ini.ReadString(section, "TagAddress", string.Empty);
                var description = ini.ReadString(section, "TagDescription", string.Empty);
                var location = ini.ReadString(section, "TagLocation", string.Empty);
                var guid = ini.ReadString(section, "TagGuid", string.Empty);
                var targetGuid = ini.ReadString(section, "TargetGuid", string.Empty);

                tagInfo.TagName = tagname;
                tagInfo.TagComment = comment;
                tagInfo.TagType = type.GetEnumValueFromPrimaryKeyword<TagType>();
                tagInfo.TagDataType = datatype;
                tagInfo.TagLength = length;
                tagInfo.TagAddress = address;
                tagInfo.TagDescription = description;
                tagInfo.TagLocation = location;
                tagInfo.TagGuid = Guid.Parse(guid);
                tagInfo.TargetGuid = Guid.Parse(targetGuid);

                tagInfoList.Add(tagInfo);
            }

            try
            {
                // Both keys read as 0 when absent.
                int version = ini.ReadInteger("IOMappingInfo", "Version", 0);
                int checkSum = ini.ReadInteger("IOMappingInfo", "CheckSum", 0);

                // Version 1 is treated as the current version and skips the checksum check, so
                // Version=1 passes both range checks below.
                if (version == 1)
                {
                    version = int.Parse(PROJECT_FILE_VERSION);
                }
                else
                {
                    // A checksum of 0 disables the check. CheckSum and Edited are deleted from the
                    // INI first, so the CRC is computed over the text without those two keys and
                    // compared with the stored value.
                    if (checkSum != 0)
                    {
                        ini.DeleteKey("IOMappingInfo", "CheckSum");
                        ini.DeleteKey("IOMappingInfo", "Edited");

                        string content = ini.GetFullText();
                        int newCheckSum = (int)Encoding.Default.GetBytes(content).ToList().CalculateCRCCheckSum();

                        if (!checkSum.Equals(newCheckSum))
                        {
                            return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo + " (Checksum error!)");
                        }
                    }
                }

                // After the Version 1 case, only version 8 is accepted: 7 gives
                // FailedToLoadTagInfo, 9 gives FileTooNew, and a missing Version (0) fails here.
                if (version < int.Parse(PROJECT_FILE_VERSION))
                {
                    return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);
                }

                if (version > int.Parse(PROJECT_FILE_VERSION))
                {
                    return MyResult<List<TagInfo>>.Failure(Message.FileTooNew);
                }

                // Tags are appended in order: numbered sections "0" to count-1 first, then
                // "NoName_0" onward.
                int tagCount1 = ini.ReadInteger("IOMappingInfo", "IOMappingCount", 0);
                for (int i = 0; i < tagCount1; i++)
                {
                    SetTagInfoList(i.ToString());
                }

                int noNameTaskCount = ini.ReadInteger("IOMappingInfo", "IOMappingNoNameCount", 0);
                for (int i = 0; i < noNameTaskCount; i++)
                {
                    SetTagInfoList("NoName_" + i.ToString());
                }
            }
            catch (Exception)
            {
                // Any exception discards the partly built list and returns only the failure
                // message.
                return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);
            }

            return MyResult<List<TagInfo>>.OK(tagInfoList);
        }

        /// <summary>
        /// Returns the encrypted Base64 text that LoadProject can read back, or null when
        /// encryption reports failure or anything throws, so callers must check for null.
        /// </summary>
        public string GetSerializeProjectString()
        {
            try
            {
                string content;

                if (this.SerializeObject(false).TryAesEncryptToBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out content))
                {
                    return content;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Mutates the V0007 structure in place before mapping it. A mapping exception is rethrown,
        /// and LoadProject turns it into UnknownError.
        /// </summary>
        private static MyResult<ProjectStructure> GetStructureV0008(V0007.ProjectStructure structureV0007)
        {
            ChangePowerModulesSyncId(structureV0007);
            var mapper = Mapper;
            ProjectStructure projectStructure_v0008;

            try
            {
                projectStructure_v0008 = mapper.Map<ProjectStructure>(structureV0007);
                return MyResult<ProjectStructure>.OK(projectStructure_v0008);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 範例：將M12、M13.....依序更改為 0,-1,-2.....
        /// 規則：當電源模組重複時，0、-1、-2.....，以此依序更改不同電源模組的SyncId為這些數值。ModuleInfo.SyncId = 0,M12.SyncId = -1,M13.SyncId = -2
        /// </summary>
        private static void ChangePowerModulesSyncId(V0007.ProjectStructure v0005)
        {
            // The counter restarts at -1 for each station and is shared by entity racks and then
            // virtual racks. For example, power modules in one entity slot and one virtual rack
            // get -1 and -2, and the next station starts at -1 again. Modules whose SyncId is null
            // are skipped and use no number.
            foreach (var pStation in v0005.Stations)
            {
                if (pStation == null || pStation.MasterNode == null)
                    continue;

                int i_moduleId = -1;
                if (pStation.MasterNode.EntityRackInfoList != null)
                {
                    foreach (var entityRackInfo in pStation.MasterNode.EntityRackInfoList)
                    {
                        if (entityRackInfo is null)
                            continue;

                        foreach (var slotInfo in entityRackInfo.SlotInfoList)
                        {
                            if (slotInfo == null || slotInfo.ModuleInfo == null || slotInfo.ModuleInfo.ProjectHardwareConfiguration == null)
                                continue;

                            if (slotInfo.ModuleInfo.ProjectHardwareConfiguration.IsPowerModule && slotInfo.ModuleInfo.SyncId != null)
                            {
                                // Writes through SyncId.Value, changing the existing object
                                // instead of replacing the reference.
                                slotInfo.ModuleInfo.SyncId.Value = i_moduleId;
                                i_moduleId--;
                            }
                        }
                    }
                }
                if (pStation.MasterNode.VirtualRackInfoList != null)
                {
                    foreach (var virtualRackInfo in pStation.MasterNode.VirtualRackInfoList)
                    {
                        if (virtualRackInfo == null)
                            continue;

                        foreach (var moduleInfo in virtualRackInfo.ModuleInfoList)
                        {
                            if (moduleInfo == null || moduleInfo.ProjectHardwareConfiguration == null)
                                continue;

                            if (moduleInfo.ProjectHardwareConfiguration.IsPowerModule && moduleInfo.SyncId != null)
                            {
                                moduleInfo.SyncId.Value = i_moduleId;
                                i_moduleId--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each EtherCAT slot that has a ModuleIdent but no ModuleId a new random Guid. Slots
        /// without a ModuleIdent and existing ids are left alone. Because the Guid is random, a
        /// project loaded twice without saving gets different ids each time.
        /// </summary>
        private static void HotFix_ModuleId(ProjectStructure projectStructure)
        {
            foreach (var tStation in projectStructure.Stations)
            {
                foreach (var tEcatNetwork in tStation.EcatNetworks)
                {
                    foreach (var tSlave in tEcatNetwork.Slaves)
                    {
                        foreach (var tSlot in tSlave.Slots)
                        {
                            if (tSlot.ModuleIdent == null)
                            {
                                continue;
                            }
                            if (tSlot.ModuleId == null)
                            {
                                tSlot.ModuleId = Guid.NewGuid();
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// One tag entry. LoadTag fills it from INI keys named after its properties, with TagType
    /// parsed from keyword text and both GUIDs parsed strictly.
    /// </summary>
    public class TagInfo
    {
        public string TagName { get; set; }
        public string TagComment { get; set; }
        public TagType TagType { get; set; }
        public string TagDataType { get; set; }
        public long TagLength { get; set; }
        public string TagAddress { get; set; }
        public string TagDescription { get; set; }
        public string TagLocation { get; set; }
        public Guid TagGuid { get; set; }
        public Guid TargetGuid { get; set; }

        /// <summary>
        /// Equality uses only name, comment and GUID; a null name or comment equals only null.
        /// GetHashCode is not overridden, so hashed collections do not use this equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is TagInfo tagInfo))
            {
                return false;
            }
            return string.Equals(tagInfo.TagName, this.TagName)
                && string.Equals(tagInfo.TagComment, this.TagComment)
                && tagInfo.TagGuid.Equals(this.TagGuid);
        }
    }
}

/*
 * Loads, upgrades and saves version "0004" PLC project files. LoadProject reads an AES-encrypted
 * Base64 file and decrypts it, then reads only its PROJECT_FILE_VERSION field to choose a path. A
 * matching version is deserialized directly and gets its tags from the sibling .tag INI file
 * through LoadTag. An older version is loaded by the V0003 loader and converted by
 * GetStructureV0004, which first renumbers some DDF parameters in place and then rebuilds
 * stations, racks and modules with AutoMapper. GetSerializeProjectString encrypts with the same
 * key, and every load step reports errors through MyResult failures rather than exceptions.
 */
using AutoMapper;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Common.Utility.IO;
using Obledex.PLC.Language;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Projects = Obledex.PLC.ProjectFile.V0003;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    /// <summary>
    /// 專案結構
    /// </summary>
    public sealed class ProjectStructure : IProjectFile
    {
        /// <summary>
        /// Project time version
        /// </summary>
        [JsonProperty]
        public static readonly string PROJECT_FILE_VERSION = "0004";

        /// <summary>
        /// Project original project file version
        /// </summary>
        [JsonIgnore]
        public string OriginalProjectFileVersion { get; private set; } = PROJECT_FILE_VERSION;

        /// <summary>
        /// 初始化專案結構
        /// </summary>
        public ProjectStructure()
        {
            // TagInfoList is [JsonIgnore], so after JSON deserialization it keeps this empty list
            // until LoadProject or the mapping replaces it.
            this.TagInfoList = new List<TagInfo>();
            // GetStructureV0004 tells AutoMapper to ignore Stations and then calls Stations.Add,
            // so it depends on this list being created here.
            this.Stations = new List<ProjectStation>();
        }

        /// <summary>
        /// 專案名稱
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 專案敘述
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// 專案建立版本
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// 專案建立日期
        /// </summary>
        public string ReleaseDate { get; set; }

        /// <summary>
        /// 專案版本號
        /// </summary>
        public string ProjectVersion { get; set; }

        /// <summary>
        /// 測試版號
        /// </summary>
        public bool IsTestVersion { get; set; } = false;

        /// <summary>
        /// 資料庫版本
        /// </summary>
        public string DatabaseVersion { get; set; }

        /// <summary>
        /// 站台資訊
        /// </summary>
        public IList<ProjectStation> Stations { get; set; }

        /// <summary>
        ///  Digital Tag 資料
        /// </summary>
        [JsonIgnore]
        public List<TagInfo> TagInfoList { get; set; }


        /// <summary>
        /// 從檔案載入專案結構
        /// </summary>
        /// <param name="hwcPath">hwc檔的路徑</param>
        /// <returns>專案結構</returns>
        public static MyResult<ProjectStructure> LoadProject(string hwcPath)
        {
            ProjectStructure projectStructure = null;
            // The file read, the decryption and the loose parse all run before the try block, so
            // exceptions they throw reach the caller instead of becoming UnknownError.
            string strProjectFileContent = File.ReadAllText(hwcPath, System.Text.Encoding.UTF8);
            // Failure to decrypt with the shared project key is reported as CorruptedFile. The
            // same key is used by GetSerializeProjectString, so files it writes can be read back
            // here.
            bool isSuccess = strProjectFileContent.TryAesDecryptFromBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out string strDecryptString);
            if (!isSuccess) return MyResult<ProjectStructure>.Failure(Message.CorruptedFile);

            // The decrypted JSON is first parsed loosely to dynamic so the version can be read
            // before choosing which typed schema to deserialize into.
            dynamic strLooseObject = strDecryptString.DeserializeObjectByLoose<dynamic>();
            try
            {
                // PROJECT_FILE_VERSION is "0004", so projectVersion is 4.
                int projectVersion = int.Parse(ProjectStructure.PROJECT_FILE_VERSION);
                // Any exception from here on, including one from reading this field, is caught
                // below and turns into UnknownError.
                string strVersion = strLooseObject.PROJECT_FILE_VERSION.ToString();
                if (strVersion != ProjectStructure.PROJECT_FILE_VERSION)
                {
                    // Worked cases: "0003" parses to 3, which is not above 4, so the file is
                    // upgraded; "0005" gives 5 and returns FileTooNew; text that does not parse
                    // also returns FileTooNew.
                    if (!int.TryParse(strVersion, out int originalVersion) || originalVersion > projectVersion)
                    {
                        return MyResult<ProjectStructure>.Failure(Message.FileTooNew);
                    }
                    // The V0003 loader reads the same file path again on its own, and its error
                    // message is passed through unchanged.
                    MyResult<Projects.ProjectStructure> loadProjectResult = Projects.ProjectStructure.LoadProject(hwcPath);
                    if (!loadProjectResult.Result)
                    {
                        return MyResult<ProjectStructure>.Failure(loadProjectResult.ErrorMessage);
                    }
                    // This path never calls LoadTag. TagInfoList holds only what the mapping
                    // carried over from the V0003 structure.
                    MyResult<ProjectStructure> structureResult = GetStructureV0004(loadProjectResult.ReturnValue);
                    if (!structureResult.Result)
                    {
                        return MyResult<ProjectStructure>.Failure(structureResult.ErrorMessage);
                    }
                    projectStructure = structureResult.ReturnValue;
                    // Records the version that was on disk so callers can tell the structure was
                    // upgraded. The property is [JsonIgnore], so this value is not saved.
                    projectStructure.OriginalProjectFileVersion = strVersion;
                    return MyResult<ProjectStructure>.OK(projectStructure);
                }
                else
                {
                    // A typed parse of the same decrypted text. TagInfoList is skipped by JSON and
                    // filled just below.
                    projectStructure = strDecryptString.DeserializeObject<ProjectStructure>();

                    string strFileName = Path.GetFileNameWithoutExtension(hwcPath);
                    string strFolderPath = Path.GetDirectoryName(hwcPath);
                    // The tag file shares the project's folder and base name, for example
                    // dir/Line1.hwc gives dir/Line1.tag.
                    string tagPath = Path.Combine(strFolderPath, strFileName + ".tag");
                    var loadTagResult = LoadTag(tagPath);
                    if (!loadTagResult.Result) return MyResult<ProjectStructure>.Failure(loadTagResult.ErrorMessage);

                    projectStructure.TagInfoList = loadTagResult.ReturnValue;
                    return MyResult<ProjectStructure>.OK(projectStructure);
                }
            }
            catch (Exception err)
            {
                // Debug.Fail only shows an assertion in DEBUG builds. In other builds the error
                // comes back silently as UnknownError.
                System.Diagnostics.Debug.Fail(err.Message);
                return MyResult<ProjectStructure>.Failure(Message.UnknownError);
            }
        }

        /// <summary>
        /// 讀取T檔
        /// </summary>
        /// <param name="tagPath">T檔的路徑</param>
        /// <returns>Digital Tag 資料</returns>
        public static MyResult<List<TagInfo>> LoadTag(string tagPath)
        {
            var tagInfoList = new List<TagInfo>();
            // A missing tag file is not an error: the project loads with an empty tag list.
            if (!File.Exists(tagPath)) return MyResult<List<TagInfo>>.OK(tagInfoList);

            Ini ini = new Ini(tagPath);
            try
            {
                // Both keys read as 0 when absent, so a file without Version ends up below 4 and
                // fails the version check further down.
                int version = ini.ReadInteger("IOMappingInfo", "Version", 0);
                int crc = ini.ReadInteger("IOMappingInfo", "CheckSum", 0);

                // Version 1 is accepted as the current version and skips the checksum check
                // entirely.
                if (version == 1) version = int.Parse(ProjectStructure.PROJECT_FILE_VERSION);
                else
                {
                    // A CheckSum of 0 (or no CheckSum key) also skips verification.
                    if (crc != 0)
                    {
                        // The stored checksum is compared against the text with the CheckSum and
                        // Edited entries removed, so those two keys are dropped before the text is
                        // taken.
                        ini.DeleteKey("IOMappingInfo", "CheckSum");
                        ini.DeleteKey("IOMappingInfo", "Edited");
                        string strTxt = ini.GetFullText();

                        // Encoding.Default depends on the runtime and system code page, so the
                        // bytes hashed, and therefore the checksum, follow that setting.
                        var buffer = System.Text.Encoding.Default.GetBytes(strTxt);
                        int calCrc = (int)DataConvert.CalculateCRCCheckSum(buffer.ToList());
                        // A mismatch fails the whole load and appends " (Checksum error!)" to the
                        // message.
                        if (!crc.Equals(calCrc)) return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo + " (Checksum error!)");
                    }
                }

                // After the version-1 remap only exactly 4 passes: for example, 3 gives
                // FailedToLoadTagInfo and 5 gives FileTooNew.
                if (version < int.Parse(ProjectStructure.PROJECT_FILE_VERSION))
                {
                    return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);
                }
                if (version > int.Parse(ProjectStructure.PROJECT_FILE_VERSION))
                {
                    return MyResult<List<TagInfo>>.Failure(Message.FileTooNew);
                }
                // A local function that captures ini and tagInfoList. Each call turns one INI
                // section into one TagInfo and appends it.
                void SetValue(string section)
                {
                    TagInfo tagInfo = new TagInfo();
                    string strTagName = ini.ReadString(section, "TagName", string.Empty);
                    string strTagComment = ini.ReadString(section, "TagComment", string.Empty);

                    string strTagType = ini.ReadString(section, "TagType", string.Empty);
                    string strTagDataType = ini.ReadString(section, "TagDataType", string.Empty);

                    int nTagLength = ini.ReadInteger(section, "TagLength", 0);
                    string strTagAddress = ini.ReadString(section, "TagAddress", string.Empty);
                    string strTagDescription = ini.ReadString(section, "TagDescription", string.Empty);

                    string strTagLocation = ini.ReadString(section, "TagLocation", string.Empty);
                    string strTagGuid = ini.ReadString(section, "TagGuid", string.Empty);
                    string strTargetGuid = ini.ReadString(section, "TargetGuid", string.Empty);

                    tagInfo.TagName = strTagName;
                    tagInfo.TagComment = strTagComment;
                    // The stored keyword text is converted to the TagType enum by the shared
                    // extension.
                    tagInfo.TagType = strTagType.GetEnumValueFromPrimaryKeyword<TagType>();
                    tagInfo.TagDataType = strTagDataType;
                    tagInfo.TagLength = nTagLength;
                    tagInfo.TagAddress = strTagAddress;
                    tagInfo.TagDescription = strTagDescription;
                    tagInfo.TagLocation = strTagLocation;
                    // Guid.Parse throws FormatException on an empty or malformed value, such as
                    // the string.Empty default for a missing key. The catch then fails the whole
                    // tag load, not just this entry.
                    tagInfo.TagGuid = Guid.Parse(strTagGuid);
                    tagInfo.TargetGuid = Guid.Parse(strTargetGuid);

                    tagInfoList.Add(tagInfo);
                }

                // Named tags live in sections "0" to count-1; for example, an IOMappingCount of 2
                // reads sections "0" and "1".
                int nSize = ini.ReadInteger("IOMappingInfo", "IOMappingCount", 0);
                for (int i = 0; i < nSize; i++)
                {
                    SetValue(i.ToString());
                }

                // Unnamed tags live in sections "NoName_0", "NoName_1" and so on, and are appended
                // after the named ones.
                int nNoNameSize = ini.ReadInteger("IOMappingInfo", "IOMappingNoNameCount", 0);
                for (int i = 0; i < nNoNameSize; i++)
                {
                    SetValue("NoName_" + i.ToString());
                }
            }
            catch (Exception err)
            {
                // Tags already read are discarded; the caller gets only the failure.
                System.Diagnostics.Debug.Fail(err.Message);
                return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);
            }
            return MyResult<List<TagInfo>>.OK(tagInfoList);
        }

        /// <summary>
        /// 將專案結構序列化成字串
        /// </summary>
        /// <returns>序列化字串</returns>
        public string GetSerializeProjectString()
        {
            try
            {
                // TagInfoList and OriginalProjectFileVersion are [JsonIgnore] and are left out.
                // PROJECT_FILE_VERSION is marked [JsonProperty], which is how the version field
                // read by LoadProject gets into the JSON.
                string strSerialize = this.SerializeObject(false);
                // Uses the same key that LoadProject uses to decrypt.
                bool isSuccess = strSerialize.TryAesEncryptToBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out string strEncrypt);
                if (isSuccess) return strEncrypt;

            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.Fail("Saving project failed: " + err.ToString());
            }
            // Null means either encryption failed or serialization threw, so callers must check
            // for null before writing.
            return null;
        }

        /// <summary>
        /// 取得V0004版的專案結構
        /// </summary>
        /// <param name="structureV0003">V0003版的專案結構</param>
        /// <returns></returns>
        static MyResult<ProjectStructure> GetStructureV0004(Projects.ProjectStructure structureV0003)
        {
            // Mutates the passed V0003 structure in place before mapping, so the mapped modules
            // carry the renumbered DDF parameters.
            DoDdfParameterCompatibility(structureV0003);

            // Maps only top-level fields and tags here. Stations are ignored because their nested
            // rack and module shapes differ between versions, and they are rebuilt by hand below.
            var projectStructureV4MapperConfig = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Projects.ProjectStructure, ProjectStructure>()
                    .ForMember(x => x.Stations, opt => opt.Ignore());

                cfg.CreateMap<Projects.TagInfo, TagInfo>();
            });
            var mapper = projectStructureV4MapperConfig.CreateMapper();
            var projectStructureV4 = mapper.Map<ProjectStructure>(structureV0003);

            foreach (Projects.ProjectStation projectStationV3 in structureV0003.Stations)
            {
                // Ignoring the rack lists and Networks leaves them to the target types' own
                // initial values. The loops below fill MasterNode's rack lists.
                var projectStationV4MapperConfig = new MapperConfiguration(cfg =>
                {
                    cfg.CreateMap<Projects.ProjectNode, ProjectNode>()
                        .ForMember(x => x.VirtualRackInfoList, opt => opt.Ignore())
                        .ForMember(x => x.EntityRackInfoList, opt => opt.Ignore());

                    cfg.CreateMap<Projects.ProjectStation, ProjectStation>()
                        .ForMember(x => x.Networks, opt => opt.Ignore());
                });
                var stationMapper = projectStationV4MapperConfig.CreateMapper();
                var projectStationV4 = stationMapper.Map<ProjectStation>(projectStationV3);

                #region Virtual Rack

                foreach (Projects.ProjectVirtualRack rackInfoV3 in projectStationV3.MasterNode.VirtualRackInfoList)
                {
                    var virtualRackInfoV4MapperConfig = new MapperConfiguration(cfg =>
                    {
                        // ModuleInfoList is ignored because a V0003 module becomes a V0004
                        // ProjectModule wrapper. The mapped rack keeps the empty list from its
                        // constructor, which the Add below relies on.
                        cfg.CreateMap<Projects.ProjectVirtualRack, ProjectVirtualRack>()
                            .ForMember(x => x.ModuleInfoList, opt => opt.Ignore());
                    });
                    var rackMapper = virtualRackInfoV4MapperConfig.CreateMapper();
                    var virtualRackInfoV4 = rackMapper.Map<ProjectVirtualRack>(rackInfoV3);
                    foreach (Projects.ProjectModule moduleInfoV3 in rackInfoV3.ModuleInfoList)
                    {
                        // Each V0003 module's fields map into a ProjectHardwareConfguration that
                        // is placed inside a new ProjectModule.
                        var moduleInfoV4 = new ProjectModule();

                        var mapperConfig = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<Projects.ProjectIoLinkDevice, ProjectIoLinkDevice>();
                            cfg.CreateMap<Projects.ProjectIoLinkIoddParameter, ProjectIoLinkIoddParameter>();
                            cfg.CreateMap<Projects.ProjectIoLinkMaster, ProjectIoLinkMaster>();
                            cfg.CreateMap<Projects.ProjectDeviceRange, ProjectDeviceRange>();
                            cfg.CreateMap<Projects.ProjectDeviceRangeInformation, ProjectDeviceRangeInformation>();
                            cfg.CreateMap<Projects.ProjectDdfDataExchange, ProjectDdfDataExchange>();
                            cfg.CreateMap<Projects.ProjectDdfDataExchangeInfo, ProjectDdfDataExchangeInfo>();
                            cfg.CreateMap<Projects.ProjectDdfDataExchangeInfoRow, ProjectDdfDataExchangeInfoRow>();
                            cfg.CreateMap<Projects.ProjectDdfParameterValue, ProjectDdfParameterValue>();
                            // The module map targets the hardware configuration, not the module.
                            // The nested IO-Link, device range and DDF types need their own maps
                            // for that copy to go deep.
                            cfg.CreateMap<Projects.ProjectModule, ProjectHardwareConfguration>();
                        });
                        var moduleMapper = mapperConfig.CreateMapper();
                        var hardwareConfigV4 = moduleMapper.Map<ProjectHardwareConfguration>(moduleInfoV3);
                        moduleInfoV4.ProjectHardwareConfiguration = hardwareConfigV4;
                        // Id, SyncId and Guid are copied by hand onto the wrapper so identity
                        // stays on the ProjectModule itself.
                        moduleInfoV4.Id = moduleInfoV3.Id;
                        moduleInfoV4.SyncId = moduleInfoV3.SyncId;
                        moduleInfoV4.Guid = moduleInfoV3.Guid;
                        virtualRackInfoV4.ModuleInfoList.Add(moduleInfoV4);
                    }
                    projectStationV4.MasterNode.VirtualRackInfoList.Add(virtualRackInfoV4);
                }
                #endregion Virtual Rack

                #region Entity Rack

                foreach (Projects.ProjectEntityRack rackInfoV3 in projectStationV3.MasterNode.EntityRackInfoList)
                {
                    var entityRackInfoV4MapperConfig = new MapperConfiguration(cfg =>
                    {
                        // The entity rack map copies the slot list with each SlotIndex but leaves
                        // ModuleInfo empty. Modules are attached by index below.
                        cfg.CreateMap<Projects.ProjectSlot, ProjectSlot>()
                            .ForMember(x => x.ModuleInfo, opt => opt.Ignore());
                        cfg.CreateMap<Projects.ProjectEntityRack, ProjectEntityRack>();
                    });
                    var rackMapper = entityRackInfoV4MapperConfig.CreateMapper();
                    var entityRackInfoV4 = rackMapper.Map<ProjectEntityRack>(rackInfoV3);
                    try
                    {
                        // The rack name must resolve to a Backplane keyword to get the product
                        // code. Any exception aborts the whole conversion with the exception text
                        // as the error message.
                        Backplane backplane = rackInfoV3.Name.GetEnumValueFromPrimaryKeyword<Backplane>();
                        entityRackInfoV4.ProdCode = backplane.GetProductCode();
                    }
                    catch (Exception err)
                    {
                        return MyResult<ProjectStructure>.Failure(err.ToString());
                    }

                    foreach (Projects.ProjectSlot slot in rackInfoV3.SlotInfoList)
                    {
                        var moduleInfoV4 = new ProjectModule();

                        var mapperConfig = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<Projects.ProjectIoLinkDevice, ProjectIoLinkDevice>();
                            cfg.CreateMap<Projects.ProjectIoLinkIoddParameter, ProjectIoLinkIoddParameter>();
                            cfg.CreateMap<Projects.ProjectIoLinkMaster, ProjectIoLinkMaster>();
                            cfg.CreateMap<Projects.ProjectDeviceRange, ProjectDeviceRange>();
                            cfg.CreateMap<Projects.ProjectDeviceRangeInformation, ProjectDeviceRangeInformation>();
                            cfg.CreateMap<Projects.ProjectDdfDataExchange, ProjectDdfDataExchange>();
                            cfg.CreateMap<Projects.ProjectDdfDataExchangeInfo, ProjectDdfDataExchangeInfo>();
                            cfg.CreateMap<Projects.ProjectDdfDataExchangeInfoRow, ProjectDdfDataExchangeInfoRow>();
                            cfg.CreateMap<Projects.ProjectDdfParameterValue, ProjectDdfParameterValue>();
                            cfg.CreateMap<Projects.ProjectModule, ProjectHardwareConfguration>();
                        });
                        var moduleMapper = mapperConfig.CreateMapper();
                        var hardwareConfigV4 = moduleMapper.Map<ProjectHardwareConfguration>(slot.ModuleInfo);
                        moduleInfoV4.ProjectHardwareConfiguration = hardwareConfigV4;
                        moduleInfoV4.Id = slot.ModuleInfo.Id;
                        moduleInfoV4.SyncId = slot.ModuleInfo.SyncId;
                        moduleInfoV4.Guid = slot.ModuleInfo.Guid;

                        // Attaches the module to the mapped slot with the same SlotIndex. If no
                        // slot matches, FirstOrDefault returns null and the next line throws,
                        // which LoadProject's catch reports as UnknownError.
                        ProjectSlot projectSlot = entityRackInfoV4.SlotInfoList.FirstOrDefault(x => x.SlotIndex == slot.SlotIndex);
                        projectSlot.ModuleInfo = moduleInfoV4;
                    }
                    projectStationV4.MasterNode.EntityRackInfoList.Add(entityRackInfoV4);
                }
                #endregion Entity Rack

                // Adds to the list created by the ProjectStructure constructor, because the
                // top-level map ignored Stations.
                projectStructureV4.Stations.Add(projectStationV4);
            }
            return MyResult<ProjectStructure>.OK(projectStructureV4);
        }

        /// <summary>
        /// Keep AS31/32 ddf parameter compatibility
        /// </summary>
        private static void DoDdfParameterCompatibility(Projects.ProjectStructure v0003)
        {
            foreach (Projects.ProjectStation station in v0003.Stations)
            {
                foreach (Projects.ProjectVirtualRack rack in station.MasterNode.VirtualRackInfoList)
                {
                    foreach (var module in rack.ModuleInfoList)
                    {
                        // Only modules whose name starts with "AS3" are adjusted. Modules in
                        // entity racks are not visited.
                        if (string.IsNullOrWhiteSpace(module.Name) || !module.Name.StartsWith("AS3")) continue;                        
                        var recorders = new List<Projects.ProjectDdfParameterValue>();
                        var setters = new List<Projects.ProjectDdfParameterValue>();
                        foreach (var setting in module.DdfParameterValues)
                        {
                            // Parameter 647 entries are collected for removal, and 648 to 670 are
                            // collected to move down by one.
                            if (setting.Param_N == 647)
                            {
                                recorders.Add(setting);
                                continue;
                            }
                            if (setting.Param_N >= 648 && setting.Param_N <= 670)
                            {                                
                                setters.Add(setting);
                                continue;
                            }
                        }
                        // Removal waits until the scan of DdfParameterValues is finished, because
                        // changing a List during foreach over it throws InvalidOperationException.
                        foreach (var param in recorders)
                        {
                            module.DdfParameterValues.RemoveAll(x => x.Param_N == param.Param_N);
                        }
                        // Shifting happens after the removal. For example, 647 is removed, then
                        // 648 becomes 647 and 670 becomes 669. In the other order, the entry moved
                        // to 647 would be removed too.
                        foreach (var setting in setters)
                        {
                            setting.Param_N -= 1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tag 資料
    /// </summary>
    public class TagInfo
    {
        /// <summary>
        /// 變數 Tag 名稱
        /// </summary>
        public string TagName { get; set; }

        /// <summary>
        /// 變數 Tag 註解
        /// </summary>
        public string TagComment { get; set; }

        /// <summary>
        /// 變數 Tag 類別
        /// </summary>
        public TagType TagType { get; set; }

        /// <summary>
        /// 變數 Tag 資料類型
        /// </summary>
        public string TagDataType { get; set; }

        /// <summary>
        /// 變數 Tag 長度
        /// </summary>
        public long TagLength { get; set; }

        /// <summary>
        /// 變數 Tag 映射位置
        /// </summary>
        public string TagAddress { get; set; }

        /// <summary>
        /// 變數 Tag 描述
        /// </summary>
        public string TagDescription { get; set; }

        /// <summary>
        /// 表示此 Tag 存在 HWC 內的模組參數位置 {ex: station/0/rack/0/slot/0/param/9003}
        /// </summary>
        public string TagLocation { get; set; }

        /// <summary>
        /// 此Tag的Guid
        /// </summary>
        public Guid TagGuid { get; set; }

        /// <summary>
        /// 此Tag映射的域元件Guid
        /// </summary>
        public Guid TargetGuid { get; set; }

        /// <summary>
        /// Two tags are equal when TagName, TagComment and TagGuid match. Type, address, location
        /// and TargetGuid are not compared, so tags differing only in those count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TagInfo tagInfo = obj as TagInfo;
            // Null, or an object that is not a TagInfo, never equals a tag.
            if (tagInfo == null) return false;
            if (string.Equals(tagInfo.TagName, this.TagName)
                && string.Equals(tagInfo.TagComment, this.TagComment)
                && tagInfo.TagGuid.Equals(this.TagGuid))
                return true;
            return false;
        }
    }

    /// <summary>
    /// 專案虛擬機架
    /// </summary>
    public sealed class ProjectVirtualRack : ProjectRack
    {
        /// <summary>
        /// 初始化虛擬機架
        /// </summary>
        public ProjectVirtualRack()
        {
            // Starts empty because GetStructureV0004 maps racks with ModuleInfoList ignored and
            // then adds converted modules to this list.
            this.ModuleInfoList = new List<ProjectModule>();
        }

        /// <summary>
        /// 模組資訊
        /// </summary>
        public List<ProjectModule> ModuleInfoList { get; set; }
    }
}

/*
 * Loads and saves the encrypted project file. LoadProject reads the .hwc text, AES-decrypts it
 * from Base64 and checks its PROJECT_FILE_VERSION. For the current version it deserializes the
 * structure and attaches the tags that LoadTag reads from the .tag INI file beside it. Files with
 * a newer version are refused, and older ones stop at the failure result of the upgrade step,
 * which leads toward the AutoMapper copy in GetStructureV0003. GetSerializeProjectString is the
 * reverse path: it serializes to JSON and encrypts with the same key, so LoadProject can read the
 * result back.
 */
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Common.Utility.IO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Obledex.PLC.Language;
using Message = Obledex.PLC.Language.Message;
using AutoMapper;
using Path = System.IO.Path;
using V0002 = Obledex.PLC.ProjectFile.V0003;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0003
{
    public sealed class ProjectStructure : Setting.IProjectFile
    {
        /// <summary>
        /// LoadProject reads this key from the decrypted JSON and compares it two ways: as a string
        /// for an exact match, and as an int for ordering, where "0003" parses to 3.
        /// </summary>
        [JsonProperty]
        public static readonly string PROJECT_FILE_VERSION = "0003";
        /// <summary>
        /// Stays "0003" for a file already in this layout, and the upgrade path overwrites it with
        /// the opened file's version text. JsonIgnore keeps it out of the saved JSON.
        /// </summary>
        [JsonIgnore]
        public string OriginalProjectFileVersion { get; private set; } = PROJECT_FILE_VERSION;

        public ProjectStructure()
        {
            // Starts as an empty list because TagInfoList is ignored by JSON, so deserialization
            // never fills it; LoadProject later swaps in the list read from the .tag file.
            TagInfoList = new List<TagInfo>();
        }


        #region [ General Property ]
        /// <summary>
        /// Project name, not including extension name (.hwc) and file path
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Comments written by user, project copyright note, etc.
        /// </summary>
        public string Remarks { get; set; }
        /// <summary>
        /// Version of this project
        /// </summary>
        public Version Version { get; set; }
        /// <summary>
        /// Date and time created yyyy/MM/dd/HH:mm:ss
        /// </summary>
        public string ReleaseDate { get; set; }
        /// <summary>
        /// Installed ISPSoft version
        /// </summary>
        public string ProjectVersion { get; set; }
        /// <summary>
        /// Database module version
        /// </summary>
        public string DatabaseVersion { get; set; }
        #endregion

        #region [ ProjectStation ]
        /// <summary>
        /// Station information list
        /// </summary>
        public IList<ProjectStation> Stations { get; set; }
        #endregion

        #region [ Project Tag ]
        /// <summary>
        /// Tag information list, from hwc loading or come from tag file. Not saved into hwc.
        /// </summary>
        [JsonIgnore]
        public List<TagInfo> TagInfoList { get; set; }
        #endregion

        #region [ CRUD ]
        /// <summary>
        /// Load project and convert project structure to latest version.
        /// </summary>
        /// <param name="hwcPath">Project path.</param>
        /// <returns>Successfully loaded or failure.</returns>
        public static MyResult<ProjectStructure> LoadProject(string hwcPath)
        {
            ProjectStructure projectFile = null;

            // This read runs before the try block, so a missing or unreadable file raises an
            // exception to the caller instead of returning a failure result.
            string readText = File.ReadAllText(hwcPath, System.Text.Encoding.UTF8);
            if (!readText.TryAesDecryptFromBase64String(Setting.ProjectSetting.PROJECT_ENCRYPT_KEY, out string decrypted))
                return MyResult<ProjectStructure>.Failure(Message.CorruptedFile);
            // The text is parsed loosely into a dynamic object first, so the version can be read
            // without committing to this version's types.
            dynamic deserializedFile = decrypted.DeserializeObjectByLoose<object>();
            try
            {
                // This is an exact string match: "0003" takes this path, while "3" would fall
                // through to the numeric comparison below.
                if (deserializedFile.PROJECT_FILE_VERSION == PROJECT_FILE_VERSION)
                {
                    projectFile = decrypted.DeserializeObject<ProjectStructure>();

                    // .tag
                    var name = Path.GetFileNameWithoutExtension(hwcPath);
                    var dirPath = Path.GetDirectoryName(hwcPath);
                    // For Work\Line1.hwc this gives Work\Line1.tag. A missing tag file yields an
                    // empty list rather than a failure.
                    string tagPath = Path.Combine(dirPath, name + ".tag");
                    var loadTagRes = LoadTag(tagPath);
                    // Any tag error fails the whole load, even though the .hwc text itself was
                    // read successfully.
                    if (!loadTagRes.Result)
                        return MyResult<ProjectStructure>.Failure(loadTagRes.ErrorMessage);

                    projectFile.TagInfoList = loadTagRes.ReturnValue;
                    return MyResult<ProjectStructure>.OK(projectFile);
                }

                var projectFileVersionCurrent = int.Parse(PROJECT_FILE_VERSION);
                string projectFileVersionText = (string)deserializedFile.PROJECT_FILE_VERSION;
                // Versions compare as integers, so an opened "0002" parses to 2, which is below
                // the current 3. Non-numeric version text makes int.Parse throw, and that ends in
                // UnknownError.
                var projectFileVersonOpen = int.Parse(projectFileVersionText);
                // Only a strictly larger number is refused as too new; equal numbers with
                // different text, such as "3", continue to the upgrade step.
                if (projectFileVersonOpen > projectFileVersionCurrent)
                    return MyResult<ProjectStructure>.Failure(Message.FileTooNew);

                // No V0002 loader exists (V0002 names V0003 here, whose loader would call itself), so
                // files older than this layout are refused.
                var v0002ProjectStructureRes = MyResult<V0002.ProjectStructure>.Failure(Message.UnknownError);
                if (!v0002ProjectStructureRes.Result)
                {
                    // when loading fail, the hwc file will be corrupted
                    // and will never open it again, leave to user to use the last saved file
                    return MyResult<ProjectStructure>.Failure(v0002ProjectStructureRes.ErrorMessage);
                }


                // Maps the older structure into this layout. OriginalProjectFileVersion then
                // records the opened version text instead of "0003".
                projectFile = GetStructureV0003(v0002ProjectStructureRes.ReturnValue);
                projectFile.OriginalProjectFileVersion = projectFileVersionText;
                // project hwc 省去 tag
                return MyResult<ProjectStructure>.OK(projectFile);
            }
            catch (Exception ex)
            {
                // Any exception from typed deserialization, tag path handling or version parsing
                // is reported only as UnknownError, and Debug.Fail shows the message in debug
                // builds.
                Debug.Fail(ex.Message);
                return MyResult<ProjectStructure>.Failure(Message.UnknownError);
            }
        }


        /// <summary>
        /// Load tag.
        /// </summary>
        /// <param name="tagPath">Full Path of tag file.</param>
        /// <returns>Successfully loaded or failure.</returns>
        public static MyResult<List<TagInfo>> LoadTag(string tagPath)
        {
            // The list is created before the existence check, so a project without a .tag file
            // loads with zero tags.
            List<TagInfo> tagInfoList = new List<TagInfo>();
            if (!File.Exists(tagPath))
                return MyResult<List<TagInfo>>.OK(tagInfoList);

            Ini ini = new Ini(tagPath);
            try
            {
                // 版本過低
                int tagFileVersion = ini.ReadInteger("IOMappingInfo", "Version", -1);
                // A Version of -1 means the key is absent, and a CheckSum of 0 means no checksum
                // is stored; both defaults skip their checks below.
                int tagFileCheckSum = ini.ReadInteger("IOMappingInfo", "CheckSum", 0);
                // A version of 1 is treated as the current project version, so such files pass the
                // range check and skip the checksum.
                if (tagFileVersion == 1) // 0x01
                    tagFileVersion = int.Parse(PROJECT_FILE_VERSION);
                else
                {
                    int versionCount = ini.ReadInteger("IOMappingInfo", "IOMappingCount", 0);
                    if (tagFileCheckSum != 0)
                    {
                        // CheckSum and Edited are removed from the INI data before hashing, so the
                        // CRC covers the remaining text and not the stored checksum itself.
                        ini.DeleteKey("IOMappingInfo", "CheckSum");
                        ini.DeleteKey("IOMappingInfo", "Edited");

                        // 讀取整個檔案
                        string text = ini.GetFullText();
                        // The bytes depend on Encoding.Default, so the stored checksum only
                        // matches a CRC computed over the same encoding. The result is compared as
                        // an int, and any mismatch fails the load.
                        byte[] data = System.Text.Encoding.Default.GetBytes(text);
                        int fileCrcCheckSum = (int)DataConvert.CalculateCRCCheckSum(data.ToList());

                        // 比較 供檢查問題
                        if (!tagFileCheckSum.Equals(fileCrcCheckSum))
                            return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);
                    }
                }

                // With no Version key (-1) the range check is skipped. Otherwise only exactly 3
                // passes: 2 fails as FailedToLoadTagInfo and 4 fails as FileTooNew.
                if (tagFileVersion != -1)
                {
                    if (tagFileVersion < int.Parse(PROJECT_FILE_VERSION))
                        return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);

                    if (tagFileVersion > int.Parse(PROJECT_FILE_VERSION))
                        return MyResult<List<TagInfo>>.Failure(Message.FileTooNew);
                }



                // Load tag information.
                int ioMappingCount = ini.ReadInteger("IOMappingInfo", "IOMappingCount", 0);

                // Named tags sit in sections "0", "1", and so on up to IOMappingCount - 1; a count
                // of 0 or a missing key reads none.
                for (int index = 0; index < ioMappingCount; index++)
                {
                    ReadTagInfo(index.ToString());
                }

                // Load no names tag ?
                int ioMappingNoNameCount = ini.ReadInteger("IOMappingInfo", "IOMappingNoNameCount", 0);
                // Unnamed tags use their own counter and the sections "NoName_0", "NoName_1", and
                // so on, and they are appended after the named tags.
                for (int index = 0; index < ioMappingNoNameCount; index++)
                {
                    ReadTagInfo("NoName_" + index);
                }


                // This local function shares ini and tagInfoList with the loops above, and keys
                // missing from a section fall back to empty strings or 0.
                void ReadTagInfo(string section)
                {
                    TagInfo tagInfo = new TagInfo();
                    string tagName = ini.ReadString(section, "TagName", string.Empty);
                    string tagComment = ini.ReadString(section, "TagComment", string.Empty);
                    string tagType = ini.ReadString(section, "TagType", string.Empty);
                    string tagDataType = ini.ReadString(section, "TagDataType", string.Empty);
                    int tagLength = ini.ReadInteger(section, "TagLength", 0);
                    string tagAddress = ini.ReadString(section, "TagAddress", string.Empty);
                    string tagDescription = ini.ReadString(section, "TagDescription", string.Empty);
                    string tagLocation = ini.ReadString(section, "TagLocation", string.Empty);
                    string tagGuid = ini.ReadString(section, "TagGuid", string.Empty);
                    string targetGuid = ini.ReadString(section, "TargetGuid", string.Empty);

                    tagInfo.TagName = tagName;
                    tagInfo.TagComment = tagComment;
                    tagInfo.TagType = tagType.GetEnumValueFromPrimaryKeyword<TagType>();
                    tagInfo.TagDataType = tagDataType;
                    tagInfo.TagLength = tagLength;
                    tagInfo.TagAddress = tagAddress;
                    tagInfo.TagDescription = tagDescription;
                    tagInfo.TagLocation = tagLocation;
                    // Guid.Parse throws on empty or malformed text, so a tag without a valid
                    // TagGuid or TargetGuid lands in the catch below and fails the entire file.
                    tagInfo.TagGuid = Guid.Parse(tagGuid);
                    tagInfo.TargetGuid = Guid.Parse(targetGuid);

                    tagInfoList.Add(tagInfo);
                }
            }
            catch (Exception ex)
            {
                Debug.Fail(ex.Message);
                return MyResult<List<TagInfo>>.Failure(Message.FailedToLoadTagInfo);
            }

            return MyResult<List<TagInfo>>.OK(tagInfoList);
        }

        /// <summary>
        /// Get the serialized structure content in JSON format.
        /// </summary>
        /// <returns>The serialized structure content, or null when an unknown error occurs (serialization failed).</returns>
        public string GetSerializeProjectString()
        {
            try
            {
                // TagInfoList and OriginalProjectFileVersion are ignored by JSON, so neither
                // appears in this string.
                string json = this.SerializeObject(false);
                // Encrypts with the same key that LoadProject decrypts with. A failed encryption
                // falls through to null, as does any exception.
                if (json.TryAesEncryptToBase64String(Setting.ProjectSetting.PROJECT_ENCRYPT_KEY, out string encrypted))
                    return encrypted;
            }
            catch (Exception ex)
            {
                Debug.Fail("Saving project failed: " + ex.ToString());
            }

            return null;
        }

        #endregion


        private static ProjectStructure GetStructureV0003(V0002.ProjectStructure structureV0002)
        {
            // A new mapper configuration is built on every call. Properties are copied by matching
            // names, and nested objects go through the listed type pairs.
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<V0002.ProjectConnection, ProjectConnection>();
                cfg.CreateMap<V0002.ProjectDdfDataExchange, ProjectDdfDataExchange>();
                cfg.CreateMap<V0002.ProjectDdfDataExchangeInfo, ProjectDdfDataExchangeInfo>();
                cfg.CreateMap<V0002.ProjectDdfDataExchangeInfoRow, ProjectDdfDataExchangeInfoRow>();
                cfg.CreateMap<V0002.ProjectDdfDevice, ProjectDdfDevice>();
                cfg.CreateMap<V0002.ProjectDdfParameterValue, ProjectDdfParameterValue>();
                cfg.CreateMap<V0002.ProjectDeviceRange, ProjectDeviceRange>();
                cfg.CreateMap<V0002.ProjectDeviceRangeInformation, ProjectDeviceRangeInformation>();
                cfg.CreateMap<V0002.ProjectEntityRack, ProjectEntityRack>();
                cfg.CreateMap<V0002.ProjectLine, ProjectLine>();
                cfg.CreateMap<V0002.ProjectModule, ProjectModule>();
                cfg.CreateMap<V0002.ProjectNetwork, ProjectNetwork>();
                cfg.CreateMap<V0002.ProjectNode, ProjectNode>();
                cfg.CreateMap<V0002.ProjectRack, ProjectRack>();
                cfg.CreateMap<V0002.ProjectSlot, ProjectSlot>();
                cfg.CreateMap<V0002.ProjectStation, ProjectStation>();
                cfg.CreateMap<V0002.ProjectStructure, ProjectStructure>();
                cfg.CreateMap<V0002.ProjectVirtualRack, ProjectVirtualRack>();
            });
            var mapper = config.CreateMapper();
            // Mapping starts at the root structure and continues downward into the nested objects.
            var structureV0003 = mapper.Map<ProjectStructure>(structureV0002);
            return structureV0003;
        }
    }
}

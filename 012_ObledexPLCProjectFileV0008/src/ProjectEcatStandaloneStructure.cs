/*
 * A standalone EtherCAT project: project metadata plus a list of module infos, each carrying its
 * own EtherCAT network. Loading runs in a fixed order: read the text from a file or take it as
 * given, AES-decrypt it if asked, un-gzip it if asked, then check the JSON's version field and
 * deserialize. Saving runs the reverse: serialize, gzip, Base64-encode and AES-encrypt, so a saved
 * string is always compressed and encrypted and needs both load flags set to true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Common.Utility.IO;
using Obledex.PLC.Language;
using Obledex.PLC.ProjectFile.Setting;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// EtherCAT 獨立專案 Json
    /// </summary>
    public sealed class ProjectEcatStandaloneStructure : IProjectFile
    {
        /// <summary>
        /// Marked for JSON so the version travels with the project; the loader reads this field
        /// from the raw JSON before deserializing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public static readonly string PROJECT_FILE_VERSION = "0008";

        /// <summary>
        /// Not written to JSON; it starts as ProjectStructure's version and has a private setter
        /// that nothing in this class changes.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string OriginalProjectFileVersion { get; private set; } = ProjectStructure.PROJECT_FILE_VERSION;

        /// <summary>
        /// Used only to read the file text when the loader is given a file path.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public static System.Text.Encoding PROJECT_FILE_ENCODING => System.Text.Encoding.ASCII;

        public ProjectEcatStandaloneStructure()
        {
            EcatModuleInfos = new List<ProjectEcatModuleInfo>();
        }

        public Guid ParentProjectId { get; set; }

        public string Name { get; set; }

        public string Remarks { get; set; }

        public Version Version { get; set; }

        public string ReleaseDate { get; set; }

        public string ProjectVersion { get; set; }

        public bool IsTestVersion { get; set; }

        public string DatabaseVersion { get; set; }

        public List<ProjectEcatModuleInfo> EcatModuleInfos { get; set; }

        /// <summary>
        /// path is a file path when isFilePath is true, otherwise the content itself. No exception
        /// is caught in this method, so errors from reading the file, Base64 decoding or unzipping
        /// reach the caller.
        /// </summary>
        public static Common.Utility.MyResult<ProjectEcatStandaloneStructure> LoadEcatNetworkStandaloneProject(string path, bool isFilePath, bool isEncrypted, bool isGZiped)
        {
            string rawString;

            if (isFilePath)
            {
                rawString = File.ReadAllText(path, PROJECT_FILE_ENCODING);
            }
            else
            {
                rawString = path;
            }

            string aesRaw;

            if (isEncrypted)
            {
                // A decryption failure stops here with CorruptedFile, before any unzip is tried.
                if (!rawString.TryAesDecryptFromBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out aesRaw))
                    return Common.Utility.MyResult<ProjectEcatStandaloneStructure>.Failure(Message.CorruptedFile);
            }
            else
            {
                aesRaw = rawString;
            }

            var unGzipRaw = string.Empty;
            if (isGZiped)
            {
                // Expects aesRaw to be Base64 text of gzipped bytes, as GetSerializeProjectString
                // produces, and unpacks it as UTF-8.
                unGzipRaw = ZipUtility.UnGZipToUTF8(Convert.FromBase64String(aesRaw));
            }
            else
            {
                unGzipRaw = aesRaw;
            }

            // With both flags false, the given text or the file's text reaches the JSON loader
            // unchanged.
            return LoadEcatNetworkStandaloneProject(unGzipRaw);
        }

        /// <summary>
        /// Reads the JSON loosely first so the version can be checked before the strict parse. The
        /// loose parse sits outside the try, so its exceptions reach the caller; any exception
        /// inside the try, such as a missing version field, becomes UnknownError.
        /// </summary>
        public static Common.Utility.MyResult<ProjectEcatStandaloneStructure> LoadEcatNetworkStandaloneProject(string json)
        {
            var structure = default(ProjectEcatStandaloneStructure);
            var loose = json.DeserializeObjectByLoose<dynamic>();

            try
            {
                var memberVer = int.Parse(PROJECT_FILE_VERSION);

                // A plain string compare against ProjectStructure's version, so any other value,
                // older or newer, gives FileTooNew, and even "8" against "0008" fails. No
                // conversion from older versions happens here.
                if (loose.PROJECT_FILE_VERSION.ToString() != ProjectStructure.PROJECT_FILE_VERSION)
                {
                    return Common.Utility.MyResult<ProjectEcatStandaloneStructure>.Failure(Message.FileTooNew);
                }
                
                structure = json.DeserializeObject<ProjectEcatStandaloneStructure>();
                return Common.Utility.MyResult<ProjectEcatStandaloneStructure>.OK(structure);
            }
            catch (Exception exception)
            {
                return Common.Utility.MyResult<ProjectEcatStandaloneStructure>.Failure(Message.UnknownError);
            }
        }

        /// <summary>
        /// Serializes with the true flag, gzips the UTF-8 bytes, Base64-encodes them and
        /// AES-encrypts the result with the project key. Returns null if encryption reports failure
        /// or anything throws, so callers must check for null.
        /// </summary>
        public string GetSerializeProjectString()
        {
            try
            {
                var gzipBase64 = Convert.ToBase64String(ZipUtility.GZipFromUTF8(this.SerializeObject(true)));
                if (gzipBase64.TryAesEncryptToBase64String(ProjectSetting.PROJECT_ENCRYPT_KEY, out string encryptedJson))
                    return encryptedJson;

                return null;
            }
            catch (Exception exception)
            {
                return null;
            }
        }
    }
}

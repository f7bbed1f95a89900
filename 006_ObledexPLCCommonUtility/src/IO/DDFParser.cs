/*
 * Reads device description files: the data folder comes from the registry, and each .ddf file (a
 * version line followed by Base64 text with an embedded character count) is decoded into XML. Up
 * to 20 parsed documents are cached by device type code. Public queries walk that XML by section
 * and FWVer version, by a "->" separated path, or through the product catalog index, and return
 * results through ref parameters with short status codes. Failures show a message box and return a
 * code instead of throwing, and the encoding helpers produce the text that Decode reverses.
 */
using Obledex.PLC.Common.Utility.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Linq;
using System.Windows.Forms;

namespace Obledex.PLC.Common.Utility.IO
{
    /// <summary>
    /// Singleton reached through Instance; the private constructor makes the registry lookup and
    /// the cache setup happen once.
    /// </summary>
    public sealed class DDFParser
    {

        #region Field
        /// <summary>
        /// Registry folder with DDF and a directory separator appended; it stays null when the
        /// registry lookup fails.
        /// </summary>
        private readonly string DdfPath;
        /// <summary>
        /// Lock object that serializes every read and update of _myBuffer in GetXml.
        /// </summary>
        private readonly object DDFBufferBar = new object();
        #endregion

        #region new_return_type

        /// <summary>
        /// Status codes of the short-returning methods: 1 means success and every failure is
        /// negative, so callers test ret &lt; 0 or ret != SUCCESS_RC.
        /// </summary>
        private static readonly short SUCCESS_RC = 1;
        private static readonly short CANNOTFINDFILE_RC = -2;
        private static readonly short LOADERROR_RC = -3;
        private static readonly short STRUCTUREERROR_RC = -4;
        private static readonly short CANNOTFIND_RC = -5;
        private static readonly short FILEVERERROR_RC = -6;
        private static readonly short GETREGINFOERROR_RC = -8;
        private static readonly short ERROR_RC = -100;
        #endregion

        #region ProdTypeInfo
        /// <summary>
        /// One product type entry of the catalog, filled from a ProdType element's attributes by
        /// GetAvailbleProductType.
        /// </summary>
        public struct ProdTypeInfo
        {
            public string TypeCode { get; set; }
            public string TypeName { get; set; }
            public string FuncName { get; set; }
            public string ClassName { get; set; }
            public string TypeGroup { get; set; }
            public short NodeType { get; set; }
            public string BriefDescr { get; set; }
        }
        #endregion

        private DDFParser()
        {
            // DdfPath is readonly, but it may be passed by ref here because this is the
            // constructor.
            short ret = GetDeviceDataPath(ref DdfPath);

            // Only on success is the DDF subfolder appended and the cache created; otherwise
            // _myBuffer stays null, so GetXml throws and its catch returns ERROR_RC.
            if (ret >= 0)
            {
                DdfPath += "DDF" + Path.DirectorySeparatorChar;
                _myBuffer = new Dictionary<ulong, XMLBuffer>();
            }
        }

        /// <summary>
        /// Cache entry whose Count is a hit counter used to pick the entry to evict. Because this
        /// is a struct, a changed copy must be written back into the dictionary.
        /// </summary>
        private struct XMLBuffer
        {
            public ushort Count { get; set; }
            public XElement XmlContent { get; set; }
        }

        private static DDFParser objInstance = null;

        /// <summary>
        /// Created on first access; later accesses return the same instance.
        /// </summary>
        public static DDFParser Instance
        {
            get
            {
                if (objInstance == null)
                    objInstance = new DDFParser();
                return objInstance;
            }
        }

        /// <summary>
        /// Parsed documents keyed by device type code, at most 20 entries, guarded by DDFBufferBar.
        /// </summary>
        private Dictionary<ulong, XMLBuffer> _myBuffer { get; set; }

        #region Public method

        #region Path of DDF

        /// <summary>
        /// Reads the Path value of the ISPDeviceData application-path key, first in the native
        /// registry view and then under Wow6432Node, where 32-bit programs' entries live on 64-bit
        /// Windows. The folder returned has no DDF suffix; the constructor and GetDDFPath add it.
        /// </summary>
        public short GetDeviceDataPath(ref string path)
        {
            try
            {
                string subKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\APP Paths\\ISPDeviceData";
                string value = "Path";
                string outputVal = (string)Microsoft.Win32.Registry.GetValue(subKey, value, null);
                // Registry.GetValue returns null when the key or the value is missing, which
                // triggers the second lookup.
                if (outputVal == null)
                {
                    subKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\APP Paths\\ISPDeviceData";
                    outputVal = (string)Microsoft.Win32.Registry.GetValue(subKey, value, null);
                }
                if (outputVal != null)
                {
                    path = outputVal;
                    return SUCCESS_RC;
                }
                else
                {
                    path = string.Empty;

                    MessageBox.Show("Bug Call GetDeviceDataPath() Error");

                    return GETREGINFOERROR_RC;
                }
            }
            catch
            {

                MessageBox.Show("Bug Call GetDDFPath() Error");
                return ERROR_RC;
            }
        }
        #endregion

        #region Version

        /// <summary>
        /// Newest FWVer among the children of the Parameter section, found through the private
        /// GetNewestVersion.
        /// </summary>
        public short GetNewestParameterVersion(ulong deviceTypeCode, ref string version)
        {
            try
            {
                var ret = GetNewestVersion(deviceTypeCode, "Parameter", ref version);
                return ret;
            }
            catch
            {
                MessageBox.Show("Bug Call GetNewestParameterVersion() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Takes the newest version of each of the five sections Product, Parameter, Communication,
        /// Register and Exception, then the highest of those five. If any section fails, its code
        /// is returned at once and version keeps whatever the last call wrote.
        /// </summary>
        public short GetNewestVersion(ulong deviceTypeCode, ref string version)
        {
            try
            {
                List<string> settingVersion = new List<string>();
                var ret = GetNewestVersion(deviceTypeCode, "Product", ref version);
                if (ret < 0)
                    return ret;
                settingVersion.Add(version);

                ret = GetNewestVersion(deviceTypeCode, "Parameter", ref version);
                if (ret < 0)
                    return ret;
                settingVersion.Add(version);

                ret = GetNewestVersion(deviceTypeCode, "Communication", ref version);
                if (ret < 0)
                    return ret;
                settingVersion.Add(version);

                ret = GetNewestVersion(deviceTypeCode, "Register", ref version);
                if (ret < 0)
                    return ret;
                settingVersion.Add(version);

                ret = GetNewestVersion(deviceTypeCode, "Exception", ref version);
                if (ret < 0)
                    return ret;
                settingVersion.Add(version);

                // Versions are compared as integers: pad on the left with zeros to 8 characters,
                // then turn dots into zeros, e.g. "1.2" → "000001.2" → "00000102" = 102 and "2.0"
                // → 200, so 2.0 wins.
                int max = -1;

                //找最大的Version
                foreach (var version_tmp in settingVersion)
                {
                    string _compareValue = version_tmp;
                    while (_compareValue.Length < 8)
                        _compareValue = "0" + _compareValue;
                    _compareValue = _compareValue.Replace(".", "0");
                    // max starts at -1, so the first version always replaces it; a key with
                    // non-digit characters makes Convert.ToInt32 throw, and the catch returns
                    // ERROR_RC.
                    if (Convert.ToInt32(_compareValue) > Convert.ToInt32(max))
                    {
                        max = Convert.ToInt32(_compareValue);
                        version = version_tmp;
                    }
                }
                return SUCCESS_RC;
            }
            catch
            {
                MessageBox.Show("Bug Call GetNewestVersion() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Appends every FWVer of the Parameter section's children to versionList in ascending
        /// numeric order, e.g. 2.0 and 1.2 give [1.2, 2.0]. versionList must already exist, and the
        /// items already in it are kept.
        /// </summary>
        public short GetAllParameterVersion(ulong deviceTypeCode, ref List<string> versionList)
        {
            short ret;
            string newestVersion;
            try
            {
                Dictionary<int, string> sortedDict = new Dictionary<int, string>();

                XElement xDoc = null;
                // The status from GetXml is not checked; if xDoc is left null, the next statement
                // throws and the catch returns ERROR_RC.
                GetXml(deviceTypeCode, ref xDoc);


                //Get Version
                var targetNode = xDoc.Elements("Parameter").Elements().Select(v => v.Attribute("FWVer"));
                if (targetNode.Any())
                {
                    foreach (var Attr in targetNode)
                    {
                        // A child without FWVer yields a null attribute and ends the call with
                        // CANNOTFIND_RC.
                        if (Attr == null)
                        {
                            MessageBox.Show("Bug GetNewestParameterVersion(): CANNOTFIND_RC for DeviceProfile/Parameter/OrigVersion => FWVer");
                            ret = CANNOTFIND_RC;
                            return ret;
                        }

                        newestVersion = Attr.Value;
                        while (newestVersion.Length < 8)
                            newestVersion = "0" + newestVersion;
                        newestVersion = newestVersion.Replace(".", "0");

                        // The same FWVer appearing twice gives a duplicate key, so Add throws and
                        // ERROR_RC is returned.
                        sortedDict.Add(Convert.ToInt32(newestVersion), Attr.Value);
                    }

                    // Sorting the integer keys orders the original version strings by number, not
                    // as text.
                    List<int> keyList = sortedDict.Keys.ToList();
                    keyList.Sort();

                    foreach (var key in keyList)
                    {
                        versionList.Add(sortedDict[key]);
                    }

                    ret = SUCCESS_RC;
                    return ret;
                }
                else
                {
                    // Reached when the Parameter element is missing or has no children.
                    MessageBox.Show("Bug GetNewestParameterVersion(): CANNOTFIND_RC for DeviceProfile/Parameter/OrigVersion => FWVer");
                    ret = CANNOTFIND_RC;
                }
                return ret;
            }
            catch
            {
                MessageBox.Show("Bug Call GetAllParameterVersion() Error");
                return ERROR_RC;
            }
        }
        #endregion

        #region About GetProdType

        /// <summary>
        /// Reads the catalog index, whose direct children are named ProdClass followed by a code,
        /// and maps that code to the ClassName attribute, e.g. ProdClass03 gives key 03. The
        /// indexer overwrites an existing key, so for duplicate codes the last one is kept.
        /// </summary>
        public short GetAvailableProductClass(ref Dictionary<string, string> prodClassCodeList)
        {
            try
            {
                string path = String.Empty;
                // The status is ignored; when the data folder is unknown, path stays empty,
                // XElement.Load throws, and the catch returns ERROR_RC.
                short ret = GetDDFPath("Index_Table\\ProdCatalog.ddfit", ref path);

                XElement xDoc = XElement.Load(path);

                if (xDoc == null)
                {
                    MessageBox.Show("Bug GetAvailableProductClass(): LOADERROR_RC for ProdCatalog.ddfit");
                    return LOADERROR_RC;
                }

                //Get ClassList 
                foreach (XElement ele in xDoc.Elements())
                {
                    //Key:Code, Value:Class Name 
                    var key = ele.Name.ToString().Substring("ProdClass".Length);
                    // A child lacking ClassName throws on .Value and ends with ERROR_RC; entries
                    // added before it stay in the dictionary.
                    var value = ele.Attribute("ClassName").Value;
                    prodClassCodeList[key] = value;
                }

                return SUCCESS_RC;
            }
            catch
            {
                MessageBox.Show("Bug Call GetAvailableProductClass() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Adds the SeriesName of every child of the ProdClass element for the code, e.g. code 03
        /// reads ProdClass03. An unknown code makes Element return null, so the loop throws and
        /// ERROR_RC is returned.
        /// </summary>
        public short GetAvailableProductSeries(string prodClassCode, ref List<string> prodSeriesList)
        {
            try
            {
                string path = String.Empty;
                short ret = GetDDFPath("Index_Table\\ProdCatalog.ddfit", ref path);

                XElement xDoc = XElement.Load(path);

                //Get SeriesList
                if (xDoc == null)
                {
                    MessageBox.Show("Bug GetAvailableProductClass(): LOADERROR_RC for ProdCatalog.ddfit");
                    return LOADERROR_RC;
                }

                foreach (XElement ele in xDoc.Element("ProdClass" + prodClassCode).Elements())
                {
                    var value = ele.Attribute("SeriesName").Value;
                    prodSeriesList.Add(value);
                }
                return SUCCESS_RC;
            }
            catch
            {
                MessageBox.Show("Bug Call GetAvailableProductSeries() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Lists the product types under one class and series. Brief descriptions come from
        /// ProdBriefName plus a language suffix: ENG reads the bare attribute, while any other code
        /// such as CHT reads ProdBriefName_CHT.
        /// </summary>
        public short GetAvailbleProductType(string langExtend, string prodClassCode, string prodSeriesName, ref List<ProdTypeInfo> prodTypeList)
        {
            //Differentate Language
            try
            {
                string languageExtend = langExtend;

                // The suffix is built first and then cleared for ENG, e.g. CHS → _CHS and ENG →
                // empty.
                languageExtend = "_" + languageExtend;
                if (langExtend == "ENG")
                    languageExtend = String.Empty;

                string path = String.Empty;
                short ret = GetDDFPath("Index_Table\\ProdCatalog.ddfit", ref path);

                XElement xDoc = XElement.Load(path);

                //Get ProdTypeList
                if (xDoc == null)
                {
                    MessageBox.Show("Bug GetAvailableProductClass(): LOADERROR_RC for ProdCatalog.ddfit");
                    return LOADERROR_RC;
                }

                // Casting a missing attribute to string gives null, so a series without SeriesName
                // never matches.
                var targetNode = xDoc.Element("ProdClass" + prodClassCode).Elements().Where(v => ((string)v.Attribute("SeriesName") == prodSeriesName));
                if (targetNode.Any())
                {
                    // Elements() over the matched series visits the ProdType children of every
                    // series with that name, e.g. element ProdType05 gives TypeCode 05.
                    foreach (var node in targetNode.Elements())
                    {
                        ProdTypeInfo prodTypeInfo = new ProdTypeInfo();
                        var key = node.Name.ToString().Substring("ProdType".Length);
                        var value = node.Attribute("TypeName").Value;
                        prodTypeInfo.TypeCode = key;
                        prodTypeInfo.TypeName = value;

                        // add product func ,type group ,product class name product [code for Node
                        var pnft = node.Attribute("ProdFunc").Value;
                        var ptg = node.Attribute("ProdGroup").Value;
                        var pcn = node.Attribute("ProdClassName").Value;
                        var pcc = node.Attribute("ProdNodeType").Value;
                        prodTypeInfo.FuncName = pnft;
                        prodTypeInfo.TypeGroup = ptg;
                        prodTypeInfo.ClassName = pcn;


                        var briefDescr = node.Attribute("ProdBriefName" + languageExtend).Value;
                        // An empty brief description stops the whole listing with CANNOTFIND_RC;
                        // earlier types stay in the list.
                        if (briefDescr == string.Empty)
                        {
                            MessageBox.Show("Bug GetAvailableProductType(): CANNOTFIND_RC for ProdCatalog/ProdClass" + prodClassCode + "/ProdSeries/ProdType" + key + " => ProdBriefName" + languageExtend);
                            return CANNOTFIND_RC;
                        }
                        // ProdNodeType must be a number within short range; otherwise
                        // Convert.ToInt16 throws and ERROR_RC is returned.
                        prodTypeInfo.NodeType = Convert.ToInt16(pcc);
                        prodTypeInfo.BriefDescr = briefDescr;

                        prodTypeList.Add(prodTypeInfo);
                    }
                    return SUCCESS_RC;
                }
                else
                {
                    MessageBox.Show("Bug GetAvailableProductType(): CANNOTFIND_RC for ProdCatalog/ProdClass" + prodClassCode + "/ProdSeries => SeriesName");
                    return CANNOTFIND_RC;
                }
            }
            catch
            {
                MessageBox.Show("Bug Call GetAvailableProductType() Error");
                return ERROR_RC;
            }
        }
        #endregion

        #region Parse DDF

        /// <summary>
        /// Walks a path such as Parameter-&gt;Version-&gt;Item-&gt;TypeName through the device's
        /// XML and returns one attribute value. Segments before the last select child elements, and
        /// a Version segment selects a version child through GetVersionNode. The last segment names
        /// the attribute, so with language CHT this example reads attribute TypeName_CHT of Item.
        /// </summary>
        public short ApiForAll(ulong deviceTypeCode, string path, string version, string language, ref string result)
        {
            try
            {
                if (!LanguageNameConverter.IsRecognizedWindowsThreeLetter(language))
                {
                    MessageBox.Show("Bug ApiForAll() Language must be ENG, CHT or CHS or RUS");
                    return CANNOTFIND_RC;
                }
                XElement xDoc = null;
                GetXml(deviceTypeCode, ref xDoc);

                // RemoveEmptyEntries drops empty segments, so A->->B behaves like A->B.
                var xPaths = path.Split(new string[] { "->" }, StringSplitOptions.RemoveEmptyEntries);
                for (var i = 0; i < xPaths.Count(); i++)
                {
                    var xPath = xPaths[i];
                    // A Version segment is never read as an attribute, even when it comes last;
                    // the loop then ends and the trailing ERROR_RC is returned.
                    if (xPath == "Version")
                    {
                        var ret = GetVersionNode(version, ref xDoc);
                        if (ret < 0)
                        {
                            return ret;
                        }
                    }

                    else
                    {

                        if (i == xPaths.Count() - 1)
                        {
                            // Only attribute names that contain Name get the language suffix; ENG
                            // reads the bare name.
                            if ((xPath.Contains("Name") && (language != "ENG")))
                            {
                                xPath = xPath + "_" + language; //xpath include language suffix _CHT or _CHS

                            }
                            if (xDoc.Attribute(xPath) != null)
                            {
                                result = xDoc.Attribute(xPath).Value;
                                return SUCCESS_RC;
                            }
                            else
                            {
                                MessageBox.Show("Bug ApiForAll() Can't find attribute " + xPath);
                                return CANNOTFIND_RC;
                            }
                        }
                        else
                        {
                            // xDoc is reused as the current node, so each segment narrows from the
                            // previous one.
                            xDoc = xDoc.Element(xPath);
                            if (xDoc == null)
                            {
                                MessageBox.Show("Bug ApiForAll() Can't find element " + xPath);
                                return STRUCTUREERROR_RC;
                            }
                        }
                    }
                }

                // Reached when the path has no segments or its last segment is Version.
                MessageBox.Show("Bug ApiForAll() Can't find attribute");
                return ERROR_RC;
            }
            catch
            {
                MessageBox.Show("Bug Call ApiForAll() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Walks the path like the string overload, but copies the final node into result through
        /// RecursiveParser, with all its attributes and descendants. That node is either an element
        /// or the chosen version node. A path with no segments returns SUCCESS_RC and leaves result
        /// untouched.
        /// </summary>
        public short ApiForAll(ulong deviceTypeCode, string path, string version, string language, ref DdfElements result)
        {
            try
            {
                if (!LanguageNameConverter.IsRecognizedWindowsThreeLetter(language))
                {
                    MessageBox.Show("Bug ApiForAll() Language must be ENG, CHT or CHS or RUS");
                    return CANNOTFIND_RC;
                }
                XElement xDoc = null;
                GetXml(deviceTypeCode, ref xDoc);

                var xPaths = path.Split(new string[] { "->" }, StringSplitOptions.RemoveEmptyEntries);
                for (var i = 0; i < xPaths.Count(); i++)
                {
                    var xPath = xPaths[i];
                    if (xPath == "Version")
                    {
                        var ret = GetVersionNode(version, ref xDoc);
                        if (ret < 0)
                        {
                            return ret;
                        }

                        // A trailing Version segment parses the selected version element itself.
                        if (i == xPaths.Count() - 1)
                        {
                            // RecursiveParser reports its own errors with a message box and
                            // returns nothing, so SUCCESS_RC is returned even if parsing stopped
                            // part way.
                            RecursiveParser(xDoc, ref result, language);
                            return SUCCESS_RC;
                        }
                    }

                    else
                    {
                        if (i == xPaths.Count() - 1)
                        {
                            xDoc = xDoc.Element(xPath);
                            if (xDoc == null)
                            {
                                MessageBox.Show("Bug ApiForAll() Can't find Element " + xPath);
                                return STRUCTUREERROR_RC;
                            }

                            RecursiveParser(xDoc, ref result, language);
                            return SUCCESS_RC;
                        }
                        else
                        {
                            xDoc = xDoc.Element(xPath);
                            if (xDoc == null)
                            {
                                MessageBox.Show("Bug ApiForAll() Can't find Element " + xPath);
                                return STRUCTUREERROR_RC;
                            }
                        }
                    }
                }
                return SUCCESS_RC;
            }
            catch
            {
                MessageBox.Show("Bug Call ApiForAll() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Decodes a .ddf file into its XML text; the status is dropped, so any failure yields an
        /// empty string.
        /// </summary>
        public string GetDDFContentAfterDecode(string filePath)
        {
            var content = string.Empty;
            var r = Decode(filePath, ref content);
            return content;
        }
        /// <summary>
        /// Encodes XML text into the body that Decode reads; the 0.6 line Decode expects first is
        /// not included.
        /// </summary>
        public string GotProtectedCode(string xmlContent)
        {
            var code = GetProtectedCode(xmlContent);
            return code;
        }
        #endregion

        #endregion

        #region Enctyption

        private string GetProtectedCode(string xmlContent)
        {
            string version = string.Empty;

            // version is fixed to 0.6, so only GetProtectedCode06 is reached.
            version = "0.6";

            if (version == "0.5")
                return GetProtectedCode05(xmlContent);
            else if (version == "0.6")
                return GetProtectedCode06(xmlContent);
            else
                return "Error";
        }

        /// <summary>
        /// Base64-encodes the UTF-8 bytes, counts the characters I, a and n in the Base64 text, and
        /// inserts that count in decimal after that many leading characters. For example, if the
        /// Base64 text holds 12 such characters, the digits 12 go right after its first 12
        /// characters.
        /// </summary>
        private string GetProtectedCode05(string xmlContent)
        {
            try
            {
                var bytes = System.Text.UTF8Encoding.UTF8.GetBytes(xmlContent);
                var base64Str = Convert.ToBase64String(bytes);

                int headerCount = 0;

                foreach (var t in base64Str)
                {
                    if (t == 'I' || t == 'a' || t == 'n')
                        headerCount += 1;
                }

                // headerCount never exceeds the string length, so these Substring calls stay in
                // range.
                var firstHalf = base64Str.Substring(0, headerCount);
                var otherHalf = base64Str.Substring(headerCount);

                var targetStr = firstHalf + headerCount + otherHalf;

                return targetStr;
            }
            catch
            {
                return "Error";
            }
        }
        
        /// <summary>
        /// Runs the same steps as GetProtectedCode05, so both give identical output for the same
        /// input; Decode reverses this form.
        /// </summary>
        private string GetProtectedCode06(string xmlContent)
        {
            try
            {
                var bytes = System.Text.UTF8Encoding.UTF8.GetBytes(xmlContent);
                var base64Str = Convert.ToBase64String(bytes);

                int headerCount = 0;

                foreach (var t in base64Str)
                {
                    if (t == 'I' || t == 'a' || t == 'n')
                        headerCount += 1;
                }

                var firstHalf = base64Str.Substring(0, headerCount);
                var otherHalf = base64Str.Substring(headerCount);

                var targetStr = firstHalf + headerCount + otherHalf;

                return targetStr;
            }
            catch
            {
                return "Error";
            }
        }
        #endregion

        #region Private method

        /// <summary>
        /// Reads a .ddf file whose first line must be exactly 0.6 and whose remaining text is the
        /// encoded body. The characters I, a and n are counted again; the inserted digits are none
        /// of these, so the count matches the one that GetProtectedCode06 wrote.
        /// </summary>
        private short Decode(string path, ref string xmlContent)
        {
            try
            {
                if (!File.Exists(path))
                {
                    MessageBox.Show("Bug Decode() Can't find the DDF in " + path);
                    return CANNOTFINDFILE_RC;
                }
                using (var sr = new StreamReader(path))
                {
                    var version = sr.ReadLine();
                    var input = sr.ReadToEnd();

                    if (version == "0.6")
                    {
                        try
                        {
                            int intHeaderCount = 0;

                            foreach (var t in input)
                            {
                                if (t == 'I' || t == 'a' || t == 'n')
                                    intHeaderCount += 1;
                            }

                            var strFirstHalf = input.Substring(0, intHeaderCount);
                            // Skips the count's digits, e.g. with count 12 the two characters at
                            // index 12 and 13 are dropped.
                            var strCounterPart = input.Substring(intHeaderCount + intHeaderCount.ToString().Length);

                            // The digits at the insert position must equal the recomputed count,
                            // otherwise LOADERROR_RC; a body too short for the Substring throws
                            // and the inner catch also returns LOADERROR_RC.
                            var strCount = input.Substring(intHeaderCount, intHeaderCount.ToString().Length);
                            if (strCount == intHeaderCount.ToString())
                                input = strFirstHalf + strCounterPart;
                            else
                            {
                                MessageBox.Show("Bug Decode() Decode DDF Error");
                                return LOADERROR_RC;
                            }

                            // FromBase64String ignores whitespace such as a trailing line break
                            // left by ReadToEnd; text that is not valid Base64 throws, and the
                            // inner catch returns LOADERROR_RC.
                            var bytes = Convert.FromBase64String(input);

                            xmlContent = System.Text.UTF8Encoding.UTF8.GetString(bytes);

                            return SUCCESS_RC;
                        }
                        catch
                        {
                            MessageBox.Show("Bug Decode() Error");
                            return LOADERROR_RC;
                        }
                    }
                    else
                    {
                        // Any other first line, including none for an empty file, returns
                        // FILEVERERROR_RC.
                        MessageBox.Show("Bug Decode() DDF version is lower than 0.6");
                        return FILEVERERROR_RC;
                    }                   
                }
            }
            catch
            {
                MessageBox.Show("Bug Call Decode() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Returns the parsed XML for a device, from the cache when present. Otherwise it decodes
        /// the file named by DdfPath plus the code as 16 uppercase hex digits plus .ddf, e.g. 0x1A
        /// → 000000000000001A.ddf. The whole lookup runs under the lock, including the file read on
        /// a miss.
        /// </summary>
        private short GetXml(ulong deviceTypeCode, ref XElement xmlDoc)
        {
            try
            {
                var hexDevCode = string.Format("{0:X16}", deviceTypeCode);


                lock (DDFBufferBar)
                {
                    if (_myBuffer.ContainsKey(deviceTypeCode))
                    {
                        var targetVal = _myBuffer[deviceTypeCode];
                        // Each hit bumps the counter, and % 65535 wraps 65534 + 1 to 0, so the
                        // count always stays within 0..65534.
                        targetVal.Count = (ushort)((targetVal.Count + 1) % 65535);
                        // The changed struct copy must be stored back, or the counter update would
                        // be lost.
                        _myBuffer[deviceTypeCode] = targetVal;

                        xmlDoc = targetVal.XmlContent;
                    }
                    else
                    {
                        //ReadFile
                        var path = DdfPath + hexDevCode + ".ddf";
                        var input = string.Empty;
                        var ret = Decode(path, ref input);
                        if (ret != SUCCESS_RC)
                        {
                            return ret;
                        }
                        // Parse throws on malformed XML; the catch then returns ERROR_RC and
                        // nothing is cached.
                        XElement xDoc = XElement.Parse(input);

                        //store in buffer
                        var newVal = new XMLBuffer
                        {
                            XmlContent = xDoc,
                            Count = 1,
                        };
                        xmlDoc = newVal.XmlContent;

                        //if _myBuffer smaller than 20, add directly
                        if (_myBuffer.Count < 20)
                        {
                            _myBuffer.Add(deviceTypeCode, newVal);
                        }
                        else
                        {
                            // Eviction removes the entry with the lowest hit count. Counts never
                            // exceed 65534, so with a full cache some key is always below this
                            // start value and smallKey names a real entry. On a tie, the first key
                            // in enumeration order is removed.
                            int smallValue = 65535; //set as big as possible
                            ulong smallKey = 0;

                            foreach (var key in _myBuffer.Keys)
                            {
                                var targetVal = _myBuffer[key];

                                if (targetVal.Count < smallValue)
                                {
                                    targetVal = _myBuffer[key];
                                    smallValue = targetVal.Count;
                                    smallKey = key;
                                }
                            }

                            _myBuffer.Remove(smallKey);
                            // The new entry starts at Count 1, so it may be the next one evicted
                            // if the older entries have higher counts.
                            _myBuffer.Add(deviceTypeCode, newVal);
                        }
                    }
                }
                return SUCCESS_RC;
            }
            catch
            {
                MessageBox.Show("Bug Call GetXml() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Builds a path below the DDF folder from a relative name such as
        /// Index_Table\ProdCatalog.ddfit, turning backslashes into the platform separator. It reads
        /// the registry again on each call instead of using DdfPath.
        /// </summary>
        private short GetDDFPath(string deviceTypeCode, ref string path)
        {
            try
            {
                string ddfPath = string.Empty;
                var ret = GetDeviceDataPath(ref ddfPath);
                // Only SUCCESS_RC is above zero; on a failed lookup GetDeviceDataPath has already
                // shown a message box.
                if (ret > 0)
                {
                    path = ddfPath + "DDF" + Path.DirectorySeparatorChar + deviceTypeCode.Replace('\\', Path.DirectorySeparatorChar);
                    return SUCCESS_RC;
                }
                else
                {
                    return CANNOTFINDFILE_RC;
                }
            }
            catch
            {
                MessageBox.Show("Bug Call GetDDFPath() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Replaces xmlDoc with one of its children chosen by FWVer. An exact match wins, and with
        /// several exact matches the last one is taken. Otherwise the child with the highest
        /// version strictly below the request is used, e.g. a request for 1.5 (105) with children
        /// 1.2, 1.4 and 2.0 selects 1.4 (104).
        /// </summary>
        private short GetVersionNode(string reqVersion, ref XElement xmlDoc)
        {
            try
            {
                if (xmlDoc == null)
                {
                    MessageBox.Show("Bug GetVersionNode() Input Node is null");
                    return STRUCTUREERROR_RC;
                }

                var allVersions = xmlDoc.Elements().Where(v => ((string)v.Attribute("FWVer") == reqVersion));
                if (allVersions.Any())
                {
                    foreach (var version in allVersions)
                    {
                        xmlDoc = version;
                    }
                }
                else
                {
                    var targetNode = xmlDoc.Elements();
                    if (targetNode == null)
                    {
                        MessageBox.Show("Bug GetVersionNode() Can't find any element");
                        return STRUCTUREERROR_RC;
                    }

                    // The request becomes the same integer key as the children: pad with zeros to
                    // 8 characters, then turn dots into zeros.
                    while (reqVersion.Length < 8)
                        reqVersion = "0" + reqVersion;
                    reqVersion = reqVersion.Replace(".", "0");


                    int maxValue = -1;

                    foreach (XElement version in targetNode)
                    {
                        // In this branch every child needs FWVer; a missing one throws and the
                        // catch returns ERROR_RC.
                        var tmpVersion = version.Attribute("FWVer").Value;
                        while (tmpVersion.Length < 8)
                            tmpVersion = "0" + tmpVersion;
                        tmpVersion = tmpVersion.Replace(".", "0");
                        if (Convert.ToInt32(reqVersion) > Convert.ToInt32(tmpVersion))
                        {
                            if (Convert.ToInt32(tmpVersion) > maxValue)
                            {
                                maxValue = Convert.ToInt32(tmpVersion);
                                xmlDoc = version;
                            }
                        }
                    }
                    // No child lies below the requested version, so xmlDoc is left unchanged and
                    // STRUCTUREERROR_RC is returned.
                    if (maxValue == -1)
                    {
                        MessageBox.Show("Bug GetVersionNode() Can't find the version");
                        return STRUCTUREERROR_RC;
                    }
                }
                return SUCCESS_RC;
            }
            catch
            {
                MessageBox.Show("Bug Call GetVersionNode() Error");
                return ERROR_RC;
            }
        }

        /// <summary>
        /// Copies an element's attributes into result.Attributes and each child element into a new
        /// DdfElements in result.ChildElements, recursing depth first. Both collections are created
        /// only when there is something to add, so an element with no attributes and no children
        /// leaves both null.
        /// </summary>
        private void RecursiveParser(XElement xdoc, ref DdfElements result, string language)
        {
            try
            {
                foreach (var attr in xdoc.Attributes())
                {
                    if (result.Attributes == null)
                        result.Attributes = new Dictionary<string, string>();

                    string attrName = attr.Name.ToString();

                    // For a non-ENG language, name attributes without the matching suffix are
                    // skipped, and the suffix is stripped from the ones kept. With CHT, for
                    // example, TypeName is dropped and TypeName_CHT is stored as TypeName; with
                    // ENG nothing is skipped.
                    if (language != "ENG")
                    {
                        if (attrName.Contains("Name") && !attrName.Contains("_" + language))//get _CHT/_CHS/_RUS
                            continue;
                    }

                    if (attrName.Contains("_" + language))
                    {
                        attrName = attrName.Replace("_" + language, string.Empty);
                    }

                    // Add throws on a duplicate name, e.g. Unit and Unit_CHT both become Unit
                    // under CHT. The catch then stops this element, skipping its remaining
                    // attributes and children, while the parent level continues.
                    result.Attributes.Add(attrName, attr.Value);
                }

                foreach (var ele in xdoc.Elements())
                {
                    if (result.ChildElements == null)
                        result.ChildElements = new List<DdfElements>();

                    DdfElements ddfEle = new DdfElements()
                    {
                        ElementName = ele.Name.ToString()
                    };

                    result.ChildElements.Add(ddfEle);
                    RecursiveParser(ele, ref ddfEle, language);
                }
            }
            catch
            {
                MessageBox.Show("Bug Call RecursiveParser() Error");
            }
        }

        /// <summary>
        /// Finds the newest FWVer among the children of the given section with the padded integer
        /// key, e.g. 1.2 and 2.0 give 2.0. version receives the original text of the winner. A
        /// missing or empty section gives CANNOTFIND_RC.
        /// </summary>
        private short GetNewestVersion(ulong deviceTypeCode, string section, ref string version)
        {
            short ret;
            string newestVersion;
            try
            {
                XElement xDoc = null;
                GetXml(deviceTypeCode, ref xDoc);


                //Get Version
                var targetNode = xDoc.Elements(section).Elements().Select(v => v.Attribute("FWVer"));
                if (targetNode.Any())
                {
                    int max = -1;
                    foreach (var Attr in targetNode)
                    {
                        if (Attr == null)
                        {
                            MessageBox.Show("Bug GetNewestParameterVersion(): CANNOTFIND_RC for DeviceProfile/Parameter/OrigVersion => FWVer");
                            ret = CANNOTFIND_RC;
                            return ret;
                        }
                        // Each value is padded to 8 characters and its dots turned into zeros
                        // before it is compared, so "1.2" becomes 102.
                        newestVersion = Attr.Value;
                        while (newestVersion.Length < 8)
                            newestVersion = "0" + newestVersion;
                        newestVersion = newestVersion.Replace(".", "0");

                        if (Convert.ToInt32(newestVersion) > Convert.ToInt32(max))
                        {
                            max = Convert.ToInt32(newestVersion);
                            version = Attr.Value;
                        }
                    }
                    ret = SUCCESS_RC;
                    return ret;
                }
                else
                {
                    MessageBox.Show("Bug GetNewestParameterVersion(): CANNOTFIND_RC for DeviceProfile/Parameter/OrigVersion => FWVer");
                    ret = CANNOTFIND_RC;
                }
                return ret;
            }
            catch
            {
                MessageBox.Show("Bug Call GetNewestVersion() Error");
                return ERROR_RC;
            }
        }
        #endregion
    }
}

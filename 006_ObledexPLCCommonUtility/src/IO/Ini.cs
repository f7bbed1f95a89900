using Obledex.PLC.Common.Utility.Extension;
using IniParser;
using IniParser.Exceptions;
using IniParser.Model;
using IniParser.Parser;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Obledex.PLC.Common.Utility.IO
{
    /// <summary>
    ///     The C# Ini file Reader/Writer <br/>
    ///     This class will use IniParser <br/>
    /// </summary>
    /// <remarks>
    ///     The constructors and public methods do not expect null parameter. <br/>
    ///     If null is given in the parameters, the code will behavior undefinedly. <br/>
    /// </remarks>
    public sealed class Ini
    {
        /// <summary>
        ///     Indicates whether the Ini class has read anything from the given ini file.
        /// </summary>
        /// <remarks>
        ///     Assume that there is a ini file which content is only a comment text. <br/>
        ///     This class will assume no file is loaded. <br/>
        ///     This is a expected behavior as the ini is empty.
        /// </remarks>
        public bool IsFileLoaded { get; private set; } = false;

        /// <summary>
        ///     The path of the ini file
        /// </summary>
        public string IniPath { get; }

        /// <summary>
        /// One parser per instance so LoadFile and SaveToFile use the same parser configuration set
        /// in the constructor.
        /// </summary>
        private readonly FileIniDataParser _iniDataParser;

        /// <summary>
        /// Never null after construction: it starts as parsed empty text so reads and writes work
        /// before any file is loaded.
        /// </summary>
        private IniData _iniData;

        /// <summary>
        ///     Create an instance of Ini by giving an IniPath. <br/>
        ///     When an instance is created by this constructor, it will load the file immediately. <br/>
        /// </summary>
        public Ini(string iniPath) : this(iniPath, true, null) { }



        /// <summary>
        ///     Create an instance of Ini by giving an IniPath. <br/>
        /// </summary>
        /// <param name="iniPath">the path of the ini file</param>
        /// <param name="loadFileImmediately"> 
        ///     Indicate whether the class should load the ini file immediately. <br/>
        ///     If <see langword="true"/> then this instance will load the content of the given file immediately. <br/> 
        ///     If <see langword="false"/> then this instance will not load the content immediately. <br/> 
        ///     You can always use <see cref="LoadFile"/> method to load ini file afterward.
        /// </param>
        /// <param name="encoding">The encoding of the ini file. <br/>If null is given, use default encoding of the system.</param>
        public Ini(string iniPath, bool loadFileImmediately = true, Encoding encoding = null)
        {
            IniPath = iniPath;
            _iniDataParser = new FileIniDataParser();

            // Empty data is created before loading, so a missing or unparsable file still leaves a
            // usable, empty document.
            CreateEmptyData();
            SetIniDataProperties();
            // The parser must be configured before LoadFile runs, or duplicate sections and keys
            // or stray lines would make the parse fail.
            SetIniDataParserProperties(_iniDataParser.Parser);

            if (loadFileImmediately) LoadFile(encoding);
        }

        /// <summary>
        /// Used only by LoadText; IniPath stays null, so SaveToFile throws for such an instance.
        /// </summary>
        private Ini(IniData iniData)
        {
            IniPath = null;
            _iniData = iniData;
            _iniDataParser = new FileIniDataParser();
            SetIniDataProperties();
            SetIniDataParserProperties(_iniDataParser.Parser);
        }

        /// <summary>
        ///     Load ini file from the given string instead of a file. <br/>
        ///     This method is useful when you want to parse ini format string from another source.
        /// </summary>
        /// <param name="iniFileStr">The ini format content in string format.</param>
        public static MyResult<Ini> LoadText(string iniFileStr)
        {
            IniDataParser iniDataParser = new IniDataParser();
            // Same parser rules as file loading, so text and files are parsed alike.
            SetIniDataParserProperties(iniDataParser);
            try
            {
                IniData iniData = iniDataParser.Parse(iniFileStr);
                return MyResult<Ini>.OK(new Ini(iniData));
            }
            catch (ParsingException e)
            {
                // Only ParsingException becomes a failure result; any other exception reaches the
                // caller.
                return MyResult<Ini>.Failure(e.Message);
            }
        }


        /// <summary>
        ///     Load/Reload the ini file. <br/>
        ///     <b>Note</b> : This will clear all the current content in memory. <br/>
        ///         This will also remove the instance properties created by the writing methods, such as <see cref="WriteInteger(string, string, int)"/>
        /// </summary>
        /// <param name="encoding">The encoding of the ini file. <br/>If null is given, use default encoding of the system.</param>
        public void LoadFile(Encoding encoding = null)
        {
            // Encoding.Default is the system ANSI code page on .NET Framework, not UTF-8.
            if (encoding == null) encoding = Encoding.Default;
            try
            {
                // A missing file is not an error: the current data is kept and only IsFileLoaded
                // becomes false.
                if (!File.Exists(IniPath))
                {
                    IsFileLoaded = false;
                    return;
                }
                // Replacing _iniData drops every value written in memory since the last load.
                _iniData = _iniDataParser.ReadFile(IniPath, encoding);
                // The data settings must be applied again because the freshly read data carries
                // the library defaults.
                SetIniDataProperties();
                IsFileLoaded = true;
            }
            catch (ParsingException e)
            {
                // Debug.Fail shows only in debug builds; in release builds a bad file is reported
                // only through IsFileLoaded.
                Debug.Fail("Parsing ini failed: " + e.ToString());
                IsFileLoaded = false;
            }
        }

        /// <summary>
        ///     Get all the key names in the given section. <br/>
        ///     If the given section name does not exists, return an empty list. <br/>
        /// </summary>
        /// <param name="section">The name of the section to retrieve key names.</param>
        public IList<string> GetAllKeys(string section)
        {
            List<string> keyNames = new List<string>();
            SectionData sectionData = _iniData.Sections.GetSectionData(section);
            if (sectionData == null) return keyNames;

            foreach (KeyData key in sectionData.Keys)
            {
                keyNames.Add(key.KeyName);
            }
            return keyNames;
        }

        /// <summary>
        ///     Get the names of all the sections in the ini file. <br/>
        ///     If the ini file is empty, return an empty list.
        /// </summary>
        /// <returns>The names of all the sections in a list of string.</returns>
        public IList<string> GetAllSectionNames()
        {
            List<string> names = new List<string>();
            foreach (SectionData data in _iniData.Sections)
            {
                names.Add(data.SectionName);
            }
            return names;
        }

        /// <summary>
        ///     Check whether a key exists under the given section. <br/>
        /// </summary>
        /// <param name="section">the name of the section</param>
        /// <param name="key">the name of the key</param>
        /// <returns><see langword="true"/> if key under the section exists, otherwise <see langword="false"/></returns>
        public bool HasKeyUnderSection(string section, string key)
        {
            SectionData sectionData = _iniData.Sections.GetSectionData(section);
            return sectionData != null && sectionData.Keys.ContainsKey(key);
        }

        /// <summary>
        ///     Read a key's value as string. <br/>
        /// </summary>
        /// <param name="section">The name of the section the key under.</param>
        /// <param name="key">The name of the key to read value. </param>
        /// <param name="defaultValue">The default value return when fail to read value.</param>
        /// <returns></returns>
        public string ReadString(string section, string key, string defaultValue)
        {
            SectionData sectionData = _iniData.Sections.GetSectionData(section);
            // Section and key lookups ignore case because the parser sets CaseInsensitive.
            if (sectionData == null || !sectionData.Keys.ContainsKey(key)) return defaultValue;

            return sectionData.Keys[key];
        }

        /// <summary>
        ///     Read a key's value as integer (int32). <br/>
        /// </summary>
        /// <param name="section">The name of the section the key under.</param>
        /// <param name="key">The name of the key to be operated. </param>
        /// <param name="defaultValue">The default value return when fail to read value.</param>
        /// <returns></returns>
        public int ReadInteger(string section, string key, int defaultValue)
        {
            SectionData sectionData = _iniData.Sections.GetSectionData(section);
            if (sectionData == null || !sectionData.Keys.ContainsKey(key)) return defaultValue;

            string value = sectionData.Keys[key];

            // Empty text, text that is not a number, and values out of the int32 range all return
            // the default.
            if (!int.TryParse(value, out int result)) return defaultValue;
            return result;
        }

        /// <summary>
        ///     Read a key's value as 64-bit integer. <br/>
        /// </summary>
        /// <param name="section">The name of the section the key under.</param>
        /// <param name="key">The name of the key to be operated. </param>
        /// <param name="defaultValue">The default value return when fail to read value.</param>
        /// <returns></returns>
        public long ReadInteger64(string section, string key, long defaultValue)
        {
            SectionData sectionData = _iniData.Sections.GetSectionData(section);
            if (sectionData == null || !sectionData.Keys.ContainsKey(key)) return defaultValue;

            string value = sectionData.Keys[key];

            if (!long.TryParse(value, out long result)) return defaultValue;
            return result;
        }


        public bool ReadBoolean(string section, string key, bool defaultValue)
        {
            SectionData sectionData = _iniData.Sections.GetSectionData(section);
            if (sectionData == null || !sectionData.Keys.ContainsKey(key)) return defaultValue;

            // Surrounding spaces are ignored, so " yes " counts as true; case is ignored through
            // the invariant upper case.
            string origin = sectionData.Keys[key].Trim();
            string upper = origin.ToUpperInvariant();

            // Only 1/TRUE/YES and 0/FALSE/NO are recognised; "2" or "on" returns the default.
            if (origin == "1" || upper == "TRUE" || upper == "YES")
            {
                return true;
            }
            else if (origin == "0" || upper == "FALSE" || upper == "NO")
            {
                return false;
            }

            return defaultValue;
        }

        /// <summary>
        /// Truncates to at most size characters: with "abcdef" and size 3 it returns "abc".
        /// </summary>
        public string ReadString(string section, string key, string defaultValue, int size)
        {
            string value = ReadString(section, key, defaultValue);
            // The default is returned whole, even when it is longer than size.
            if (value.Equals(defaultValue) || value.Length <= size) return value;
            return value.Substring(0, size);
        }

        public object ReadAnyBasicType(string section, string key, object defaultValue)
        {
            try
            {
                // defaultValue sets the target type and must not be null; a null default is caught
                // below and returned as null.
                Type theType = defaultValue.GetType();
                // bool gets its own branch so yes/no and 1/0 are accepted, which the Boolean
                // converter rejects.
                if (theType == typeof(bool))
                {
                    return ReadBoolean(section, key, (bool)defaultValue);
                }
                SectionData sectionData = _iniData.Sections.GetSectionData(section);

                if (sectionData == null || !sectionData.Keys.ContainsKey(key)) return defaultValue;
                
                string value = sectionData.Keys[key];
                TypeConverter converter = TypeDescriptor.GetConverter(theType);
                // ConvertFromString uses the current culture, so "1.5" and "1,5" parse differently
                // on different machines.
                object returnValue = converter.ConvertFromString(value);
                return returnValue;

            }
            catch
            {
                // Any conversion error, such as "abc" read as an int, returns the default.
                return defaultValue;
            }
        }

        /// <summary>
        ///     Write a key's value as integer (int32). <br/>
        ///     This class will create the file if you haven't start using the ini file. <br/>
        ///     If the given key has be used, this method will override the previous value.
        /// </summary>
        /// <param name="section">The name of the section the key under.</param>
        /// <param name="key">The name of the key to be operated. </param>
        /// <param name="value">The value to store.</param>
        public void WriteInteger(string section, string key, int value)
        {
            // Writes depend on sections being created on demand; SetIniDataProperties switches
            // this on for every data object.
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            _iniData[section][key] = value.ToString();
        }

        /// <summary>
        ///     Write a key's value as floating point (single-precision 32-bit). <br/>
        ///     This class will create the file if you haven't start using the ini file. <br/>
        ///     If the given key has be used, this method will override the previous value.
        /// </summary>
        /// <param name="section">The name of the section the key under.</param>
        /// <param name="key">The name of the key to be operated. </param>
        /// <param name="value">The value to store.</param>
        public void WriteFloat(string section, string key, float value)
        {
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            // float.ToString uses the current culture, so the decimal separator in the file
            // depends on the machine.
            _iniData[section][key] = value.ToString();
        }

        /// <summary>
        ///     Write a key's value as double-precision (64-bit). <br/>
        ///     This class will create the file if you haven't start using the ini file. <br/>
        ///     If the given key has be used, this method will override the previous value.
        /// </summary>
        /// <param name="section">The name of the section the key under.</param>
        /// <param name="key">The name of the key to be operated. </param>
        /// <param name="value">The value to store.</param>
        public void WriteDouble(string section, string key, double value)
        {
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            _iniData[section][key] = value.ToString();
        }

        /// <summary>
        ///     Write a key's value as boolean. <br/>
        ///     This class will create the file if you haven't start using the ini file. <br/>
        ///     If the given key has be used, this method will override the previous value.
        /// </summary>
        /// <param name="section">The name of the section the key under.</param>
        /// <param name="key">The name of the key to be operated. </param>
        /// <param name="value">The value to store.</param>
        public void WriteBoolean(string section, string key, bool value)
        {
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            // Writes "True" or "False", which ReadBoolean reads back after upper-casing.
            _iniData[section][key] = value.ToString();
        }

        /// <summary>
        ///     Write a key's value as string. <br/>
        ///     This class will create the file if you haven't start using the ini file. <br/>
        ///     If the given key has be used, this method will override the previous value.
        /// </summary>
        /// <param name="section">The name of the section the key under.</param>
        /// <param name="key">The name of the key to be operated. </param>
        /// <param name="value">The value to store.</param>
        public void WriteString(string section, string key, string value)
        {
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            _iniData[section][key] = value;
        }

        /// <summary>
        ///     Remove the specific section and all the keys under the this section. <br/>
        ///     Note : This method can only remove the data in memoery, you have to use <see cref="SaveToFile"/> to save the change. <br/>
        /// </summary>
        /// <param name="section">The section name that should be removed.</param>
        /// <returns>true if the given section is removed from the section list, otherwise false. <br/> For example, if the given section name is not found in the ini file, return false.</returns>
        public bool RemoveSection(string section)
        {
            return _iniData.Sections.RemoveSection(section);
        }

        /// <summary>
        ///     Remove sections which follow a specific rule. <br/>
        ///     Note : This method can only remove the data in memoery, you have to use <see cref="SaveToFile"/> to save the change. <br/>
        /// </summary>
        /// <param name="predicate">The delegate to determine whether a section should be removed. If the delegate return true, given section will be removed. </param>
        /// <example>
        ///     <code>
        ///         ini.RemoveSections((s) => s.StartWith("test_"));
        ///     </code>
        /// </example>
        public void RemoveSections(Func<string, bool> predicate)
        {
            // Names are copied into a list first, so removing sections does not change the
            // collection being enumerated.
            var removes = GetAllSectionNames().Where(predicate);

            foreach (var section in removes)
            {
                RemoveSection(section);
            }
        }


        /// <summary>
        ///     Delete the given key in the given section. <br/>
        ///     Note : This method can only remove the data in memoery, you have to use <see cref="SaveToFile"/> to save the change. <br/>
        /// </summary>
        /// <param name="section">The name of the section to be operated. </param>
        /// <param name="key">The name of the key to be removed. </param>
        public void DeleteKey(string section, string key)
        {
            SectionData sectionData = _iniData.Sections.GetSectionData(section);
            if (sectionData == null || !sectionData.Keys.ContainsKey(key)) return;

            sectionData.Keys.RemoveKey(key);
        }

        /// <summary>
        ///     Save all the data in the Ini class to the file you used to initialize this instance.
        /// </summary>
        /// <param name="fileEncoding">The encoding of the ini file. <br/>If null is given, use default encoding of the system.</param>
        public void SaveToFile(Encoding fileEncoding = null)
        {
            if (string.IsNullOrWhiteSpace(IniPath)) throw new InvalidOperationException("IniPath not specified");
            if (fileEncoding == null) fileEncoding = Encoding.Default;
            var dirPath = Path.GetDirectoryName(IniPath);
            // The folder is created before writing because WriteFile does not create missing
            // folders.
            if (!Directory.Exists(dirPath)) dirPath.CreateAndSetEveryone();
            _iniDataParser.WriteFile(IniPath, _iniData, fileEncoding);
        }
        public string GetFullText()
        {
            return _iniData.ToString();
        }

        private static void SetIniDataParserProperties(IniDataParser parser)
        {
            // Without this, a file holding only comments or stray lines would fail to parse.
            parser.Configuration.SkipInvalidLines = true;           //Allow the content in ini only be comment text.
            parser.Configuration.AllowDuplicateSections = true;     //Allow sections with same name.
            parser.Configuration.AllowDuplicateKeys = true;         //Allow key with same name under the same section.
            parser.Configuration.AllowKeysWithoutSection = true;    //Allow key to be presented in the file without a section.
            parser.Configuration.CaseInsensitive = true;            //Let the section name and key name become case insensitive.
            // With duplicate keys allowed, the last value in the file wins.
            parser.Configuration.OverrideDuplicateKeys = true;      //Make the key's value override when there are duplicate key with same name.
        }

        private void CreateEmptyData()
        {
            // Parsing an empty string gives an empty IniData built with the same parser settings
            // as a loaded file.
            _iniData = _iniDataParser.Parser.Parse(string.Empty);
            SetIniDataProperties();
        }

        private void SetIniDataProperties()
        {
            // Allow the Ini class to create new section.
            _iniData.Configuration.AllowCreateSectionsOnFly = true;
            // Files always use CRLF line endings, whatever the platform default.
            _iniData.Configuration.NewLineStr = "\r\n";
            // No spaces around '=', so lines are written as key=value.
            _iniData.Configuration.AssigmentSpacer = string.Empty;
        }
    }
}

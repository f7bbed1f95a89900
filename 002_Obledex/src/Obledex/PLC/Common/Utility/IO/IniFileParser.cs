/*
 * Keeps an INI document in memory and reads, writes and removes keys and sections through the
 * IniParser library, with typed reads that fall back to a caller's default. Both constructors
 * start with an empty document, so calls work before LoadFile; LoadFile replaces it from IniPath
 * and SaveToFile writes it back there. Each document gets the same settings (sections created on
 * write, CRLF line ends, "key=value" with no spaces). Byte arrays are stored as hex text split
 * over numbered keys by WriteMultiKey and joined again by ReadMultiKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IniParser;
using IniParser.Model;

namespace Obledex.PLC.Common.Utility.IO
{
    public sealed class IniFileParser
    {
        /// <summary>
        /// Bytes per chunk in WriteMultiKey and ReadMultiKey; the chunk at index i sits at byte
        /// offset i * 1000 in the caller's buffer.
        /// </summary>
        private const int INI_MULTI_RW_BLOCK = 1000;
        private const int VALUE_LEN = 2048;

        private readonly FileIniDataParser _iniDataParser;
        /// <summary>
        /// Never null after construction; LoadFile swaps in a new instance, which is why
        /// SetIniDataProperties is run again there.
        /// </summary>
        private IniData _iniData;

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(
            string section,
            string key,
            string def,
            StringBuilder retVal,
            int size,
            string filePath);

        public IniFileParser(string iniPath)
        {
            IniPath = iniPath;
            _iniDataParser = new FileIniDataParser();
            CreateEmptyData();
        }

        public IniFileParser()
        {
            _iniDataParser = new FileIniDataParser();
            CreateEmptyData();
        }

        /// <summary>
        /// Only set by the path constructor; LoadFile and SaveToFile both use it.
        /// </summary>
        public string IniPath { get; }

        /// <summary>
        /// Set-only and forwarded to the parser, so it only affects LoadFile calls made after it is
        /// set.
        /// </summary>
        public bool SkipInvalidLines
        {
            set
            {
                this._iniDataParser.Parser.Configuration.SkipInvalidLines = value;
            }
        }

        /// <summary>
        /// Returns false when the file does not exist or parsing throws ParsingException; other
        /// exceptions reach the caller. A null encoding means Encoding.Default.
        /// </summary>
        public bool LoadFile(Encoding encoding = null)
        {
            if (encoding == null)
                encoding = Encoding.Default;
            try
            {
                if (!File.Exists(IniPath))
                    return false;
                _iniData = _iniDataParser.ReadFile(IniPath, encoding);
                SetIniDataProperties();
            }
            catch (IniParser.Exceptions.ParsingException ex)
            {
                Debug.Fail("Parsing ini failed: " + ex.ToString());
                return false;
            }

            return true;
        }

        public IList<string> GetAllKeys(string section)
        {
            var allKeys = new List<string>();
            // A missing section yields an empty list, not null.
            var theSecion = _iniData.Sections.GetSectionData(section);
            if (theSecion == null)
                return allKeys;
            foreach (var key in theSecion.Keys)
            {
                allKeys.Add(key.KeyName);
            }
            return allKeys;
        }

        public IList<string> GetAllSectionNames()
        {
            var allSectionNames = new List<string>();
            foreach (var section in _iniData.Sections)
            {
                allSectionNames.Add(section.SectionName);
            }
            return allSectionNames;
        }

        public bool HasKeyUnderSection(string section, string key)
        {
            var theSecion = _iniData.Sections.GetSectionData(section);
            return theSecion != null && theSecion.Keys.ContainsKey(key);
        }

        /// <summary>
        /// A two-argument call binds here rather than to the overload with an optional default, and
        /// gives the same empty-string default.
        /// </summary>
        public string ReadString(string section, string key)
        {
            return ReadString(section, key, string.Empty);
        }

        public string ReadString(string section, string key, string defaultValue = "")
        {
            var sectionData = _iniData.Sections.GetSectionData(section);
            if (sectionData == null || !sectionData.Keys.ContainsKey(key))
                return defaultValue;
            return sectionData.Keys[key];
        }

        /// <summary>
        /// A missing section, missing key or text that int.TryParse rejects all give defaultValue.
        /// </summary>
        public int ReadInteger(string section, string key, int defaultValue)
        {
            var sectionData = this._iniData.Sections.GetSectionData(section);
            if (sectionData == null || !sectionData.Keys.ContainsKey(key))
                return defaultValue;
            var str = sectionData.Keys[key];
            int result;
            if (!int.TryParse(str, out result))
                return defaultValue;
            return result;
        }

        /// <summary>
        /// Accepts "True"/"False" in any case, which matches what WriteBoolean writes.
        /// </summary>
        public bool ReadBoolean(string section, string key, bool defaultValue)
        {
            var sectionData = this._iniData.Sections.GetSectionData(section);
            if (sectionData == null || !sectionData.Keys.ContainsKey(key))
                return defaultValue;
            var str = sectionData.Keys[key];
            bool result;
            if (!bool.TryParse(str, out result))
                return defaultValue;
            return result;
        }

        /// <summary>
        /// Truncates to size characters unless the result equals the default; for example "ABCDEF"
        /// with size 4 gives "ABCD".
        /// </summary>
        public string ReadString(string section, string key, string defaultValue, int size)
        {
            var str = ReadString(section, key, defaultValue);
            if (str.Equals(defaultValue) || str.Length <= size)
                return str;
            return str.Substring(0, size);
        }
        
        public void WriteInteger(string section, string key, int value)
        {
            // The indexer creates a missing section only while AllowCreateSectionsOnFly is set,
            // which SetIniDataProperties ensures.
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            this._iniData[section][key] = value.ToString();
        }

        public void WriteFloat(string section, string key, float value)
        {
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            // ToString uses the current culture, so the decimal separator written depends on it.
            this._iniData[section][key] = value.ToString();
        }

        public void WriteDouble(string section, string key, double value)
        {
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            this._iniData[section][key] = value.ToString();
        }

        public void WriteBoolean(string section, string key, bool value)
        {
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            this._iniData[section][key] = value.ToString();
        }

        public void WriteString(string section, string key, string value)
        {
            Debug.Assert(_iniData.Configuration.AllowCreateSectionsOnFly);
            this._iniData[section][key] = value;
        }

        public bool RemoveSection(string section)
        {
            return this._iniData.Sections.RemoveSection(section);
        }
        
        /// <summary>
        /// GetAllSectionNames returns a separate list, so removing sections while Where enumerates
        /// it does not change the collection being walked.
        /// </summary>
        public void RemoveSections(Func<string, bool> predicate)
        {
            var sections = GetAllSectionNames().Where(predicate);
            foreach (var section in sections)
            {
                RemoveSection(section);
            }
        }

        public void DeleteKey(string section, string key)
        {
            var sectionData = this._iniData.Sections.GetSectionData(section);
            if (sectionData == null || !sectionData.Keys.ContainsKey(key))
                return;
            sectionData.Keys.RemoveKey(key);
        }

        /// <summary>
        /// Unlike RemoveSection, checks for the section first and returns nothing.
        /// </summary>
        public void DeleteSection(string section)
        {
            var sectionData = this._iniData.Sections.GetSectionData(section);
            if (sectionData == null)
                return;
            this._iniData.Sections.RemoveSection(section);
        }

        public void SaveToFile(Encoding fileEncoding = null)
        {
            if (fileEncoding == null)
                fileEncoding = Encoding.Default;
            this._iniDataParser.WriteFile(IniPath, _iniData, fileEncoding);
        }

        /// <summary>
        /// Parsing an empty string gives an empty document that carries the parser's configuration;
        /// the result is always true.
        /// </summary>
        private bool CreateEmptyData()
        {
            _iniData = _iniDataParser.Parser.Parse(string.Empty);
            SetIniDataProperties();
            return true;
        }

        private void SetIniDataProperties()
        {
            // Required by the Debug.Assert in each Write method.
            _iniData.Configuration.AllowCreateSectionsOnFly = true;
            // Use windows new line "\r\n"
            _iniData.Configuration.NewLineStr = "\r\n";
            // To get key=value
            _iniData.Configuration.AssigmentSpacer = string.Empty;
        }

        /// <summary>
        /// Deleting the section first drops chunks from a longer earlier write. The first len bytes
        /// are split into 1000-byte chunks stored as key_0, key_1 and so on, then keyCnt holds the
        /// chunk count. For example len 2500 writes key_0 and key_1 with 1000 bytes each, key_2
        /// with 500, and keyCnt = 3.
        /// </summary>
        public void WriteMultiKey(string section, string key, byte[] dataBuf, int len)
        {
            DeleteSection(section);
            int i = 0;
            int dataLen = 0;
            int lenUnWrite = len;
            String strKey = "";
            String strData = "";
            byte[] dataBufBlock = new byte[INI_MULTI_RW_BLOCK];
            while (lenUnWrite > 0)
            {
                if (lenUnWrite > INI_MULTI_RW_BLOCK)
                    dataLen = INI_MULTI_RW_BLOCK;
                else
                    dataLen = lenUnWrite;
                // Clears the scratch block before each copy, though only dataLen bytes are
                // encoded.
                Array.Clear(dataBufBlock, 0, dataBufBlock.Length);
                Buffer.BlockCopy(dataBuf, i * INI_MULTI_RW_BLOCK, dataBufBlock, 0, dataLen);
                strData = BinarytoHexString(dataBufBlock, dataLen);
                strKey = string.Format("{0}_{1:D}", key, i);
                WriteString(section, strKey, strData);
                lenUnWrite = lenUnWrite - INI_MULTI_RW_BLOCK;
                i++;
            }
            strKey = string.Format("{0}Cnt", key);
            WriteString(section, strKey, i.ToString());
            return;
        }

        /// <summary>
        /// Two uppercase hex digits per byte for the first len bytes; {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public string BinarytoHexString(byte[] binBuf, int len)
        {
            string resStr = "";
            for (int i = 0; i < len; i++)
                resStr = resStr + string.Format("{0:X2}", binBuf[i]);
            return resStr;
        }

        /// <summary>
        /// Decodes chunks written by WriteMultiKey into dataBuf at i * 1000 and returns the total
        /// byte count. dataBuf must already be large enough for every chunk. With ignoreCnt the
        /// keyCnt value is not read; chunk indexes are found from the key names instead.
        /// </summary>
        public int ReadMultiKey(string section, string key, ref byte[] dataBuf, bool ignoreCnt = true)
        {
            int i = 0;
            int lenTtl = 0;
            int dataLen = 0;
            string strKey = "";
            string strData = "";
            string strCnt = "";
            byte[] dataBufBlock = new byte[INI_MULTI_RW_BLOCK];
            if (ignoreCnt)
            {
                int maxItem = -1;
                var allKeys = GetAllKeys(section);
                foreach (var tempKey in allKeys)
                {
                    // Strips "key_" so names such as 3g3_0 and 3g3_1 leave 0 and 1, giving maxItem
                    // 1; names that do not then parse as an integer, such as 3g3Cnt, are skipped.
                    var temp = tempKey.Replace(key + "_", string.Empty); //key: 3g3_0, 3g3_1
                    int number = -1;
                    if (int.TryParse(temp, out number))
                        maxItem = Math.Max(maxItem, number);
                }
                for (i = 0; i <= maxItem; i++)
                {
                    Array.Clear(dataBufBlock, 0, dataBufBlock.Length);
                    strKey = string.Format("{0}_{1:D}", key, i);
                    // Stops at the first missing index, so chunks after a gap are not read.
                    if (!HasKeyUnderSection(section, strKey))
                        break;
                    strData = ReadString(section, strKey);
                    dataLen = strData.Length;
                    dataLen = HexStringtoBinary(strData, ref dataBufBlock);
                    Buffer.BlockCopy(dataBufBlock, 0, dataBuf, i * INI_MULTI_RW_BLOCK, dataLen);
                    lenTtl += dataLen;
                }
            }
            else
            {
                strKey = string.Format("{0}Cnt", key);
                strCnt = ReadString(section, strKey);
                // Without a keyCnt entry nothing is read and the result is 0.
                if (strCnt != "")
                {
                    int cnt = Convert.ToInt32(strCnt);
                    for (i = 0; i < cnt; i++)
                    {
                        Array.Clear(dataBufBlock, 0, dataBufBlock.Length);
                        strKey = string.Format("{0}_{1:D}", key, i);
                        // A missing chunk key reads as an empty string, which decodes to 0 bytes.
                        strData = ReadString(section, strKey);
                        dataLen = strData.Length;
                        dataLen = HexStringtoBinary(strData, ref dataBufBlock);
                        Buffer.BlockCopy(dataBufBlock, 0, dataBuf, i * INI_MULTI_RW_BLOCK, dataLen);
                        lenTtl += dataLen;
                    }
                }
            }
            return lenTtl;
        }

        /// <summary>
        /// Decodes pairs of hex digits into binBuf from index 0 and returns the byte count, so
        /// "0AFF" yields 2 bytes, 10 and 255. Text of odd length returns 0 and leaves binBuf
        /// unchanged.
        /// </summary>
        public int HexStringtoBinary(string hexStr, ref byte[] binBuf)
        {
            int i = 0;
            int cnt = 0;
            cnt = hexStr.Length;
            if ((cnt % 2) == 0)
            {
                i = cnt / 2;
                Array.Clear(binBuf, 0, i);
                for (int k = 0; k < (cnt / 2); k++)
                {
                    string tmp = hexStr.Substring(k * 2, 2);
                    binBuf[k] = Convert.ToByte(tmp, 16); //hex to dec
                }
            }
            return i;
        }
    }
}

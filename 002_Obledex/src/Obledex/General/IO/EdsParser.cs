/*
 * Reads key values from sections of INI-style EDS files and keeps the parsed sections in a small
 * per-file cache. It also keeps an XML index of EDS files up to date and parses space-separated
 * hex link paths. ReadString, ReadStringList and ReadSection first call SectionParser, which scans
 * the file under a lock for the requested section, splits each value into elements with
 * SplitValueByComments and stores them in IniCache; the Find…InCache helpers then copy the result
 * out. SectionParser, SplitValueByComments and PushToB share StackA, StackB and Newstr, so value
 * splitting runs only inside that lock. The XML methods read VendCode, ProdType and ProdName from
 * the Device section through ReadString before they open the XML file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Obledex.General.IO
{
    /// <summary>
    /// Callers get the shared instance from GetInstance or construct one directly; each instance
    /// has its own cache and parse stacks.
    /// </summary>
    public class EdsParser
    {

        /// <summary>
        /// Loads one section into IniCache unless it is already cached. A missing file shows a
        /// message box and caches nothing, so later lookups return nothing. Only lines before the
        /// wanted header are checked for ';' or '#' comments, and the scan stops at the end of the
        /// wanted section, so the rest of the file is not read.
        /// </summary>
        private void SectionParser(string edsFilePath, string section)
        {
            if (!File.Exists(edsFilePath))
            {
                MessageBox.Show("Bug ReadStringList() Eds File path " + edsFilePath + " isn't exist.");
                return;
            }
            lock (Locker)
            {

                // A cached section is not read again until its file is evicted or ClearCache runs.
                if (HasSectionInCache(edsFilePath, section)) return;
                this.Newstr = false;
                // The stacks and flag are shared with SplitValueByComments and PushToB; clearing
                // them here starts each file scan from an empty state.
                StackA.Clear();
                StackB.Clear();
                this.Newstr = false;
                StreamReader oEdsFile = new StreamReader(edsFilePath, System.Text.Encoding.UTF8);

                string tempstr = "";
                while (oEdsFile.EndOfStream != true)
                {
                    string line = oEdsFile.ReadLine();

                    if (string.IsNullOrEmpty(line))
                        continue;
                    if (System.Text.RegularExpressions.Regex.Match(line, "^(;|#).*$").Success)
                        continue;

                    if (System.Text.RegularExpressions.Regex.Match(line, "^\\[.*\\]").Success)
                    {
                        // The section argument is used as a regular expression matched anywhere in
                        // the header line, so "Device" also matches a header such as [DeviceX];
                        // the first matching header wins.
                        if (System.Text.RegularExpressions.Regex.Match(line, section).Success)
                        {
                            bool IsMultiline = false;
                            // The first line after the header gets no GetPureString here; if it is
                            // a key line, its value is still cleaned when it is split at '='.
                            line = oEdsFile.ReadLine();

                            // A file's cache entry is created when its first section is parsed.
                            IniFileData ini = IniCache.FirstOrDefault(x => x.Key == edsFilePath).Value;
                            if (ini == null)
                            {
                                // When CACHE_SIZE files are cached, the file with the smallest
                                // usage Count is evicted with all its sections. Only a strictly
                                // smaller count replaces the candidate, so on a tie the first one
                                // enumerated is removed.
                                if (IniCache.Count >= CACHE_SIZE)
                                {
                                    uint minCounter = uint.MaxValue;
                                    string removeKey = "";
                                    foreach (KeyValuePair<string, IniFileData> data in IniCache)
                                    {
                                        if (data.Value.Count < minCounter)
                                        {
                                            minCounter = data.Value.Count;
                                            removeKey = data.Key;
                                        }
                                    }
                                    if (removeKey != "")
                                        IniCache.Remove(removeKey);
                                }
                                ini = new IniFileData();
                                IniCache.Add(edsFilePath, ini);
                            }

                            Section tempsec = new Section();
                            // The entry is keyed by the requested section string, not by the
                            // header text, so lookups must pass the same string.
                            ini.SectionList.Add(section, tempsec);
                            // The Count setter adds the assigned value, so ++Count sets count to
                            // 2*count+1: 0 becomes 1, then 3, then 7.
                            ++ini.Count;

                            string tempkey = "";
                            // Reads lines until the next header or the end of the file. A value
                            // ends at a line whose cleaned text ends in ';'. Without one it
                            // continues over the following lines and is closed when the next key
                            // line appears. Lines that are neither keys nor continuations are
                            // skipped.
                            while (line != null && System.Text.RegularExpressions.Regex.Match(line, "^\\[.*\\]").Success == false)
                            {
                                // A key line closes an open multi-line value: the gathered text is
                                // stored under the previous key. The line is not advanced, so the
                                // next pass handles it as a new key.
                                if (IsMultiline && IsKeyFormat(line))
                                {
                                    List<string> value = SplitValueByComments(tempstr);

                                    tempsec.KeyValue.Add(tempkey, value);
                                    tempstr = "";

                                    IsMultiline = false;
                                }
                                else if (!IsMultiline && !IsKeyFormat(line))
                                {
                                    // Not inside a value and not a key line, such as an empty
                                    // line, so it is skipped.
                                    line = oEdsFile.ReadLine();
                                    line = GetPureString(line);
                                }
                                else
                                {
                                    if (IsKeyFormat(line))
                                    {
                                        // Splitting into at most two parts keeps any '=' inside
                                        // the value: "Name = a=b;" gives key "Name" and value
                                        // "a=b;".
                                        string[] keyValue = line.Split(new char[] { '=' }, 2);
                                        tempkey = keyValue[0].Trim();//equal left part as key
                                        line = GetPureString(keyValue[1]);//equal right part as value
                                    }

                                    if (line != "")
                                    {
                                        tempstr = tempstr + line;
                                        // A cleaned line ending in ';' closes the value, so
                                        // "0x1A;" stores ["0x1A"] at once. Otherwise the text
                                        // stays in tempstr and the next line is appended with no
                                        // separator.
                                        if(GetPureString(line).Substring(line.Length-1, 1) == ";")
                                        {
                                            List<string> value = SplitValueByComments(tempstr);
                                            tempsec.KeyValue.Add(tempkey, value);
                                            tempstr = "";

                                            line = oEdsFile.ReadLine();
                                            line = GetPureString(line);
                                            IsMultiline = false;
                                            continue;
                                        }
                                    }

                                    // No ';' yet, or the line was empty, so the value continues on
                                    // the next line.
                                    IsMultiline = true;
                                    line = oEdsFile.ReadLine();
                                    line = GetPureString(line);
                                }
                            }
                            // A value still open at the next header or at end of file is stored
                            // here. Either way the section is complete and the scan stops.
                            if (tempstr != "" && tempkey != "")
                            {
                                List<string> value = SplitValueByComments(tempstr);
                                tempsec.KeyValue.Add(tempkey, value);
                                tempstr = "";
                            }
                            break;
                        }
                    }
                }
                oEdsFile.Close();
            }
        }

        /// <summary>
        /// Created on the first call to GetInstance and returned to every later caller; the
        /// constructor is public, so other instances with separate caches can also exist.
        /// </summary>
        private static EdsParser ObjInstance;
        public static EdsParser GetInstance()
        {
            if (ObjInstance == null)
                ObjInstance = new EdsParser();

            return ObjInstance;
        }

        /// <summary>
        /// Fills result with the key names of the section; if the file or section is missing,
        /// result keeps what the caller passed in.
        /// </summary>
        public void ReadSection(string edsFilePath, string section, ref List<string> result)
        {
            SectionParser(edsFilePath, section);
            FindKeysInCache(edsFilePath, section, ref result);
        }

        /// <summary>
        /// Joins the elements with commas, so ["1","a,b"] becomes "1,a,b"; a missing or empty value
        /// yields defaultValue.
        /// </summary>
        public void ReadString(string edsFilePath, string section, string key, string defaultValue, out string result)
        {
            List<string> tmpList = new List<string>();
            ReadStringList(edsFilePath, section, key, ref tmpList);
            if (null == tmpList || 0 == tmpList.Count)
            {
                result = defaultValue;
            }
            else
            {
                result = "";
                for (int i = 0; i < tmpList.Count; i++)
                {
                    if (i == tmpList.Count - 1)
                        result += tmpList[i];
                    else
                        result += tmpList[i] + ",";
                }
            }
        }

        #region ReadStringList
        /// <summary>
        /// result receives a new list copied from the cache, so changing it leaves the cache alone;
        /// a missing file, section or key leaves result unchanged.
        /// </summary>
        public void ReadStringList(string edsFilePath, string section, string key, ref List<string> result)
        {
            SectionParser(edsFilePath, section);
            FindValueInCache(edsFilePath, section, key, ref result);
        }
        #endregion

        /// <summary>
        /// For each child of ProdVendor&lt;code&gt;/ProdClass&lt;type&gt; whose ProdName attribute
        /// equals the file's product name, maps the element name without its first seven characters
        /// to a version string. When nothing matches, the dictionary is empty.
        /// </summary>
        public Dictionary<string, string> GetAllEdsVersionFromXmlList(string edsFilePath, string edsXmlListPath)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            string vendorCode, prodType, prodName;

            ReadString(edsFilePath, "Device", "VendCode", "", out vendorCode);
            ReadString(edsFilePath, "Device", "ProdType", "", out prodType);
            ReadString(edsFilePath, "Device", "ProdName", "", out prodName);
            
            //std to decimal
            int iVendorCode, iProdType;
            // Codes with 0x are turned into decimal text, so VendCode "0x1A" gives "26" and the
            // element ProdVendor26; an empty or unparsable code becomes 0.
            IntTryParse(vendorCode, out iVendorCode);
            IntTryParse(prodType, out iProdType);
            vendorCode = iVendorCode.ToString();
            prodType = iProdType.ToString(); 
            
            XElement xEdsXmlList = XElement.Load(edsXmlListPath);
            XElement xVendor = xEdsXmlList.Element("ProdVendor" + vendorCode);
            if (null != xVendor)
            {
                XElement xProdType = xVendor.Element("ProdClass" + prodType);
                if (null != xProdType)
                {
                    foreach (XElement xElementColl in xProdType.Elements())
                    {
                        if (xElementColl.Attribute("ProdName").Value == prodName)
                        {
                            // Dropping seven characters removes a prefix such as "EdsName", the
                            // one RemoveEdsFromXmlList builds, and leaves the file name.
                            string filename = xElementColl.Name.ToString().Substring(7);
                            // MinRev is padded to two digits: MajRev "1" and MinRev "3" give
                            // "1.03".
                            string eds_version = xElementColl.Attribute("MajRev").Value + "." + long.Parse(xElementColl.Attribute("MinRev").Value).ToString("D2");
                            ret.Add(filename, eds_version);
                        }
                    }
                }
            }
            return ret;
        }

        public bool RemoveEdsFromXmlList(string edsFilePath, string edsXmlListPath)
        {
            string vendorCode, prodType, prodName;

            ReadString(edsFilePath, "Device", "VendCode", "", out vendorCode);
            ReadString(edsFilePath, "Device", "ProdType", "", out prodType);
            ReadString(edsFilePath, "Device", "ProdName", "", out prodName);

            //std to decimal
            int iVendorCode, iProdType;
            IntTryParse(vendorCode, out iVendorCode);
            IntTryParse(prodType, out iProdType);
            vendorCode = iVendorCode.ToString();
            prodType = iProdType.ToString();
            
            XElement xEdsXmlList = XElement.Load(edsXmlListPath);
            XElement xEdsElement;
            string path = Path.GetFileNameWithoutExtension(edsFilePath);
            // Element builds an XName from the text, which throws for a name that is not valid
            // XML, such as a file name with a space; the catch turns that into false.
            try
            {
                XElement xVendor = xEdsXmlList.Element("ProdVendor" + vendorCode);
                if (null != xVendor)
                {
                    XElement xProdType = xVendor.Element("ProdClass" + prodType);
                    if (null != xProdType)
                        xEdsElement = xProdType.Element("EdsName" + path);
                    else
                        return false;
                }
                else
                    return false;

            }
            catch
            {
                return false;
            }

            if (null != xEdsElement)
                xEdsElement.Remove();
            xEdsXmlList.Save(edsXmlListPath);
            return true;
        }

        /// <summary>
        /// Inserts a "00" token after each 21, 22, 25, 26, 31 or 32 segment type and leaves 20, 24
        /// and 30 alone, so "21 34 12 24 01 30 03" becomes "21 00 34 12 24 01 30 03". linkPath
        /// changes only on success. An unknown type, or a path too short for the tokens the types
        /// require, throws or returns false.
        /// </summary>
        public bool LinkPathComplement(ref string linkPath)
        {
            try
            {
                List<string> linkPathInList = linkPath.Split(' ').ToList();

                int index = 0;
                //detect class id
                int indexTemp; //Return next starting index for instance part
                // The class type fixes where the instance part starts: 20 is followed by one id
                // token, 21 by "00" plus two, and 22 by "00" plus four.
                if (linkPathInList[index] == "20")
                    indexTemp = index + 2;
                else if (linkPathInList[index] == "21")
                {
                    linkPathInList.Insert(index + 1, "00");
                    indexTemp = index + 4;
                }
                else if (linkPathInList[index] == "22")
                {
                    linkPathInList.Insert(index + 1, "00");
                    indexTemp = index + 6;
                }
                else
                    return false;

                //detect instance id
                int indexTemp2; //Return next starting index for attribute part
                // The instance types 24, 25 and 26 use the same layout to locate the attribute
                // type.
                if (linkPathInList[indexTemp] == "24")
                    indexTemp2 = indexTemp + 2;
                else if (linkPathInList[indexTemp] == "25")
                {
                    linkPathInList.Insert(indexTemp + 1, "00");
                    indexTemp2 = indexTemp + 4;
                }
                else if (linkPathInList[indexTemp] == "26")
                {
                    linkPathInList.Insert(indexTemp + 1, "00");
                    indexTemp2 = indexTemp + 6;
                }
                else
                    return false;

                //detect attribute
                if (linkPathInList[indexTemp2] == "30")
                { }    // This part doesn't need treatment.
                else if (linkPathInList[indexTemp2] == "31")
                    linkPathInList.Insert(indexTemp2 + 1, "00");
                else if (linkPathInList[indexTemp2] == "32")
                    linkPathInList.Insert(indexTemp2 + 1, "00");
                else
                    return false;


                // Rejoins the tokens with single spaces; any tokens after the attribute part are
                // carried over unchanged.
                linkPath = "";
                foreach (string str in linkPathInList)
                {
                    linkPath += str + " ";
                }

                linkPath = linkPath.Substring(0, linkPath.Length - 1); //remove space at last

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parse link path
        /// </summary>
        /// <param name="linkPath">ex. 20 01 24 01 30 03</param>
        /// <param name="classId"></param>
        /// <param name="intstanceId"></param>
        /// <param name="attributeId"></param>
        /// <returns>true/fail</returns>
        public bool ParsePath(bool afterComplement, string linkPath, out int classId, out int intstanceId, out int attributeId)
        {
            try
            {
                // Tokens are hex bytes, and multi-byte ids are read little-endian after the "00"
                // token, so "21 00 34 12" gives class 0x1234 = 4660. With afterComplement false
                // the "00" is inserted first, so "21 34 12" gives the same result. With true the
                // path must already contain it, as LinkPathComplement produces.
                List<string> link_path_in_List = linkPath.Split(' ').ToList();

                int index = 0;

                //detect class id
                int index_temp; //Return next starting index for instance part
                if (link_path_in_List[index] == "20")
                {
                    classId = int.Parse(link_path_in_List[index + 1], System.Globalization.NumberStyles.HexNumber);
                    index_temp = index + 2;
                }
                else if (link_path_in_List[index] == "21")
                {
                    if (!afterComplement) link_path_in_List.Insert(index + 1, "00");
                    classId = int.Parse(link_path_in_List[index + 3] + link_path_in_List[index + 2], System.Globalization.NumberStyles.HexNumber);
                    index_temp = index + 4;
                }
                else if (link_path_in_List[index] == "22")
                {
                    if (!afterComplement) link_path_in_List.Insert(index + 1, "00");
                    // Four id tokens are read from last to first: "22 00 78 56 34 12" gives
                    // 0x12345678.
                    classId = int.Parse(link_path_in_List[index + 5] + link_path_in_List[index + 4] +
                        link_path_in_List[index + 3] + link_path_in_List[index + 2], System.Globalization.NumberStyles.HexNumber);
                    index_temp = index + 6;
                }
                else
                {
                    // An unknown class type zeroes all three outputs.
                    classId = 0;
                    intstanceId = 0;
                    attributeId = 0;
                    return false;
                }

                //detect instance id
                int index_temp_2; //Return next starting index for attribute part
                if (link_path_in_List[index_temp] == "24")
                {
                    intstanceId = int.Parse(link_path_in_List[index_temp + 1], System.Globalization.NumberStyles.HexNumber);
                    index_temp_2 = index_temp + 2;
                }
                else if (link_path_in_List[index_temp] == "25")
                {
                    if (!afterComplement) link_path_in_List.Insert(index_temp + 1, "00");
                    intstanceId = int.Parse(link_path_in_List[index_temp + 3] + link_path_in_List[index_temp + 2], System.Globalization.NumberStyles.HexNumber);
                    index_temp_2 = index_temp + 4;
                }
                else if (link_path_in_List[index_temp] == "26")
                {
                    if (!afterComplement) link_path_in_List.Insert(index_temp + 1, "00");
                    intstanceId = int.Parse(link_path_in_List[index_temp + 5] + link_path_in_List[index_temp + 4] +
                        link_path_in_List[index_temp + 3] + link_path_in_List[index_temp + 2], System.Globalization.NumberStyles.HexNumber);
                    index_temp_2 = index_temp + 6;
                }
                else
                {
                    // classId keeps its parsed value here; only the instance and attribute outputs
                    // are zeroed.
                    intstanceId = 0;
                    attributeId = 0;
                    return false;
                }


                //detect attribute
                if (link_path_in_List[index_temp_2] == "30")
                    attributeId = int.Parse(link_path_in_List[index_temp_2 + 1], System.Globalization.NumberStyles.HexNumber);
                else if (link_path_in_List[index_temp_2] == "31")
                {
                    if (!afterComplement) link_path_in_List.Insert(index_temp_2 + 1, "00");
                    attributeId = int.Parse(link_path_in_List[index_temp_2 + 3] + link_path_in_List[index_temp_2 + 2], System.Globalization.NumberStyles.HexNumber);
                }
                else if (link_path_in_List[index_temp_2] == "32")
                {
                    if (!afterComplement) link_path_in_List.Insert(index_temp_2 + 1, "00");
                    attributeId = int.Parse(link_path_in_List[index_temp_2 + 5] + link_path_in_List[index_temp_2 + 4] +
                        link_path_in_List[index_temp_2 + 3] + link_path_in_List[index_temp_2 + 2], System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    attributeId = 0;
                    return false;
                }

                return true;
            }
            catch
            {
                // An index past the last token or a bad hex token ends up here; for example "20 01
                // 24 01" has no attribute type at index 4.
                classId = 0;
                intstanceId = 0;
                attributeId = 0;
                return false;
            }
        }

        /// <summary>
        /// Drops all cached files, so the next read parses the file from disk again.
        /// </summary>
        public void ClearCache()
        {
            IniCache.Clear();
        }

        /// <summary>
        /// A hit is counted only when the value has elements. A missing file, section or key throws
        /// inside the try, is swallowed and leaves result untouched.
        /// </summary>
        void FindValueInCache(string edsFilePath, string section, string key, ref List<string> result)
        {
            try
            {
                result = new List<string>(IniCache[edsFilePath].SectionList[section].KeyValue[key]);
                if (result.Count != 0)
                {
                    ++IniCache[edsFilePath].Count;
                }
            }
            catch { }
        }
        /// <summary>
        /// Each successful lookup counts as a hit, even for a section with no keys.
        /// </summary>
        void FindKeysInCache(string edsFilePath, string section, ref List<string> result)
        {
            try
            {
                result = new List<string>(IniCache[edsFilePath].SectionList[section].KeyValue.Keys.ToList());
                ++IniCache[edsFilePath].Count;
            }
            catch { }
        }
        /// <summary>
        /// A file that was never cached throws KeyNotFoundException, which is reported as false.
        /// </summary>
        bool HasSectionInCache(string edsFilePath, string section)
        {
            try
            {
                return IniCache[edsFilePath].SectionList.ContainsKey(section);
            }
            catch { return false; }
        }

        /// <summary>
        /// Turns raw value text into elements. Outside quotes, commas separate elements and the
        /// first ';' ends the value; quoted text is kept whole, commas and semicolons included.
        /// 1,"a,b"; gives ["1","a,b"] and 1,; gives ["1",""]. Text not separated by a comma joins
        /// the previous element, so "AB""CD" gives "ABCD".
        /// </summary>
        List<string> SplitValueByComments(string value)
        {
            int lastword = value.Length - 1;
            // A value of two or more characters gets a closing ';' so the scan below has an end
            // marker; an empty or one-character value is left as it is.
            if (lastword > 0)
            {
                if (value[lastword] != ';')
                {
                    value = value + ";";
                }
            }
            // Each comma-separated piece, including pieces inside quotes, is trimmed and cut at
            // '$'; this drops blanks around separators and '$' comments.
            string[] valueSplitFurther = value.Split(',');
            string tempStr = "";
            for (int i = 0; i < valueSplitFurther.Length; i++)
            {
                if (i != valueSplitFurther.Length - 1)
                    tempStr = tempStr + GetPureString(valueSplitFurther[i]) + ",";
                else
                    tempStr += GetPureString(valueSplitFurther[i]);
            }
            value = tempStr;

            List<string> elementList = new List<string>();
            string froward = "";
            // Splits the text into tokens: each '"', ';' and ',' is its own token, and the
            // characters between them form one token, so 1,"a" gives 1 , " a ".
            foreach (char c in value)
            {
                if (c == '"' || c == ';' || c == ',')
                {
                    if (froward != "")
                    {
                        elementList.Add(froward);
                        froward = "";
                    }
                    elementList.Add(c.ToString());
                }
                else
                {
                    froward = froward + (c.ToString());
                }
            }

            string oldElement = "";
            foreach (string element in elementList)
            {
                // A quote opens a quoted part on StackA. If one is already open, the quote closes
                // it: tokens are popped back to the opening quote, joined in their original order
                // and pushed to StackB.
                if (element == "\"")
                {
                    if (StackA.Any(x => x == "\""))
                    {
                        string tempStackA = "";
                        for (int j = StackA.Count - 1; j >= 0; j--)
                        {
                            string str = StackA[j];
                            StackA.RemoveAt(j);
                            if (str == "\"")
                            {
                                break;
                            }
                            else
                                tempStackA = str + tempStackA;
                        }
                        PushToB(tempStackA);
                    }
                    else
                        StackA.Add("\"");
                }
                else if (element == ",")
                {
                    // A comma inside quotes is kept as text. Outside quotes it starts a new
                    // element, and a comma right after another comma adds an empty element for the
                    // gap.
                    if (StackA.Any(x => x == "\""))
                    {
                        StackA.Add(",");
                    }
                    else if (oldElement == ",")
                    {
                        PushToB("");
                        Newstr = true;
                    }
                    else
                        Newstr = true;
                }
                else if (element == ";")
                {
                    // A ';' right after a comma adds an empty trailing element and ends the value.
                    // Inside quotes it is kept as text; anywhere else it ends the value.
                    if (oldElement == ",")
                    {
                        PushToB("");
                        break;
                    }
                    if (StackA.Any(x => x == "\""))
                    {
                        StackA.Add(element);
                    }
                    else
                        break;

                    /* protect for string like AAA";"BBB */
                }
                else
                {
                    // Text inside an open quote waits on StackA; any other text goes straight to
                    // StackB.
                    if (StackA.Count != 0)
                        StackA.Add(element);
                    else
                        PushToB(element);
                }

                oldElement = element;
            }
            // StackB is emptied for the next value, while StackA is left as it is.
            List<string> result = new List<string>();
            result.AddRange(StackB);
            StackB.Clear();
            return result;
        }

        /// <summary>
        /// A line counts as a key line when it contains '=' and any '"' comes after the first '=';
        /// "a=b", is a value line because its quote comes first.
        /// </summary>
        bool IsKeyFormat(string str)
        {
            if (str.Contains("="))
            {
                if (str.Contains("\""))
                {
                    if (str.IndexOf("=", StringComparison.Ordinal) < str.IndexOf("\"", StringComparison.Ordinal))
                        return true;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends str to the last element unless Newstr is set or StackB is empty. In that case
        /// str starts a new element and Newstr is cleared.
        /// </summary>
        void PushToB(string str)
        {
            if (Newstr == false && StackB.Count != 0)
            {
                StackB[StackB.Count - 1] = StackB[StackB.Count - 1] + str;
            }
            else
            {
                StackB.Add(str);
                this.Newstr = false;
            }
        }

        /// <summary>
        /// Quote tokens and quoted text whose closing quote has not been seen yet.
        /// </summary>
        List<string> StackA = new List<string>();
        /// <summary>
        /// Finished elements of the value currently being split.
        /// </summary>
        List<string> StackB = new List<string>();
        /// <summary>
        /// Set by a separating comma so that the next pushed text starts a new element.
        /// </summary>
        bool Newstr;

        /// <summary>
        /// Held by SectionParser for its whole scan, including the value splitting that uses the
        /// shared stacks and flag.
        /// </summary>
        object Locker = new object();
        /// <summary>
        /// Parsed sections per file path, holding at most CACHE_SIZE files; SectionParser evicts
        /// when it is full.
        /// </summary>
        private readonly Dictionary<string, IniFileData> IniCache = new Dictionary<string, IniFileData>();
        private const int CACHE_SIZE = 5;

        public EdsParser()
        {
        }

        /// <summary>
        /// Trims the text and drops everything from the first '$', so "  12 $ note" gives "12";
        /// null passes through, which lets callers feed ReadLine's end-of-file result.
        /// </summary>
        private string GetPureString(string str)
        {
            if (null == str)
                return null;


            str = str.Trim(); //remove front and end blank
            string[] s1 = str.Split('$');

            return s1[0].Trim();//If no need again use Trim, error here.
        }

        /// <summary>
        /// Parse a decimal string, or a hex string when it contains 0x
        /// </summary>
        /// <param name="s">hex as 0x?</param>
        /// <param name="result">result</param>
        void IntTryParse(string s, out int result)
        {
            // Text containing 0x or 0X goes to Convert.ToInt32 with base 16, which accepts the
            // prefix: "0x1A" gives 26, and a failed conversion gives 0. Other text is parsed as
            // decimal, and TryParse sets 0 on failure.
            if (s.Contains("0x") || s.Contains("0X")) //Hex
            {
                try
                {
                    result = Convert.ToInt32(s, 16);
                }
                catch { result = 0; } //fail
            }
            else
            {
                Int32.TryParse(s, out result);
            }
        }
    }

    /// <summary>
    /// One cached file: its parsed sections and a usage count that decides which file is evicted.
    /// </summary>
    public class IniFileData
    {
        private uint count = 0;
        public uint Count
        {
            get { return count; }
            set
            {
                // Assigning adds the value to the current count instead of replacing it; once
                // count has reached uint.MaxValue, the next assignment resets it to 0.
                if (count >= uint.MaxValue)
                    count = 0;
                else
                    count += value;
            }
        }
        public Dictionary<string, Section> SectionList = new Dictionary<string, Section>();
    }
    public class Section
    {
        /// <summary>
        /// Key name mapped to the elements produced by SplitValueByComments.
        /// </summary>
        public Dictionary<string, List<string>> KeyValue = new Dictionary<string, List<string>>();
    }
}

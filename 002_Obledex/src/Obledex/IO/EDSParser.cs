/*
 * Reads INI-style EDS text files, in which bracketed headers open sections, entries are written as
 * name = value, lines starting with ';' or '#' are comments, '$' starts a trailing comment, and a
 * value may run over several lines up to a closing ';'. ReadSection lists the entry names of a
 * section. ReadStringList gathers one entry's value text and splits it into comma-separated items,
 * keeping commas and semicolons that sit inside quotes. ReadString joins those items back with
 * commas. The XML catalogue methods read the Device entries VendCode, ProdType and ProdName
 * through ReadString and then look up or remove matching elements under ProdVendor and ProdClass.
 * Each read reopens FilePath, and StackA, StackB and Newstr are shared by every call and reset at
 * its start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Obledex.IO
{
    /// <summary>
    /// EDS解析器
    /// </summary>
    public class EDSParser
    {
        /// <summary>
        /// The file is opened only when a read method runs, so changing FilePath between calls
        /// makes later reads use the new file.
        /// </summary>
        private string filepath;
        /// <summary>
        /// EDS文件地址
        /// </summary>
        public string FilePath
        {
            get { return filepath; }
            set { filepath = value; }
        }

        /// <summary>
        /// Holds the tokens seen since an opening quote that has not yet been closed, so that
        /// commas and semicolons inside quotes stay part of the text.
        /// </summary>
        private List<string> StackA = new List<string>();
        /// <summary>
        /// Collects the finished items of ReadStringList and is handed to the caller as the result
        /// list itself.
        /// </summary>
        private List<string> StackB = new List<string>();
        /// <summary>
        /// When true, the next pushToB starts a new item; when false, it appends to the last item.
        /// </summary>
        private Boolean Newstr = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filePath">EDS文件位置</param>
        public EDSParser(string filePath)
        {
            FilePath = filePath;
        }
        /// <summary>
        /// 读取某个Section
        /// </summary>
        /// <param name="section">要读取的Section标题</param>
        public void ReadSection(string section, ref List<string> result)
        {
            // ReadSection does not use these itself, but clearing StackB also empties any list a
            // caller got from an earlier ReadStringList.
            StackA.Clear();
            StackB.Clear();
            Newstr = false;
            // On a missing file, a message box is shown and result is left as it was passed in.
            if (!System.IO.File.Exists(FilePath))
            {
                MessageBox.Show("Bug ReadSection() File path " + FilePath + " isn't exist.");
                return;
            }
            StreamReader sr = new StreamReader(FilePath, Encoding.UTF8);
            while (!sr.EndOfStream)
            {
                string str = sr.ReadLine();
                if (str == null || str == "")
                    continue;
                // Comment lines are recognised only by their first character.
                if (Regex.Match(str, "^(;|#).*$").Success)//匹配注释前缀
                    continue;
                if (Regex.Match(str, "^\\[.*\\]").Success)
                {
                    // section is used as a regular expression that may match anywhere in the
                    // header line, so a longer header name that contains it matches too.
                    if (Regex.Match(str, section).Success)
                    {
                        // 遍历接下来的每一行，直到匹配[*]
                        str = sr.ReadLine();
                        // Collects until the next header line or the end of the file, whichever
                        // comes first.
                        while (str != null && !Regex.Match(str, "^\\[.*\\]").Success)
                        {
                            string[] tempStr = str.Split(new char[] { '=' });
                            // A line counts as an entry only if it has '=' and no quote comes
                            // before that '='. For example, Name = "a=b"; gives the name Name,
                            // while a continuation line "x=y", is skipped.
                            bool isKey = false;
                            if (str.Contains("="))
                            {
                                if (str.Contains("\""))
                                {
                                    if (str.IndexOf("=") < str.IndexOf("\""))
                                        isKey = true;
                                }
                                else
                                {
                                    isKey = true;
                                }
                            }
                            if (isKey)
                                result.Add(tempStr[0].Trim());
                            // 下一行
                            str = sr.ReadLine();
                            // Later lines are trimmed and cut at '$'. At the end of the file
                            // ReadLine gives null, which ends the loop.
                            str = GetPureString(str);
                        }
                    }
                }
            }
            sr.Close();
        }
        /*
         * 如果找不到对应的字符串则取默认字符串
         */
        /// <summary>
        /// 读取某个Key的值
        /// </summary>
        /// <param name="section">标题</param>
        /// <param name="key">键名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>取到的值</returns>
        public void ReadString(string section, string key, string defaultValue, ref string result)
        {
            StackA.Clear();
            StackB.Clear();
            Newstr = false;
            List<string> value = new List<string>();
            // The items are joined in order, so ["a,b","3"] becomes "a,b,3"; the quotes are not
            // put back.
            this.ReadStringList(section, key, ref value);
            // An empty list, whether from a missing file, section, key or value, yields
            // defaultValue.
            if (value != null && value.Count != 0)
            {
                result = "";
                for (int i = 0; i < value.Count; ++i)
                {
                    if (i == value.Count - 1)
                        result += value[i];
                    else
                        result += value[i] + ",";
                }
            }
            else
                result = defaultValue;
        }
        /// <summary>
        /// 读取某个Key的值列表
        /// </summary>
        public void ReadStringList(string section, string key, ref List<string> result)
        {
            StackA.Clear();
            StackB.Clear();
            Newstr = false;
            // On a missing file, result is left as it was passed in.
            if (!System.IO.File.Exists(FilePath))
            {
                MessageBox.Show("Bug ReadStringList() File path " + FilePath + " isn't exist.");
                return;
            }
            StreamReader sr = new StreamReader(FilePath, Encoding.UTF8);
            // Accumulates the value text of the matched entry across its lines, with no separator
            // added between lines.
            String fullValue = "";
            while (!sr.EndOfStream)
            {
                String str = sr.ReadLine();
                if (str == null || str == "")
                    continue;
                if (Regex.Match(str, "^(;|#).*$").Success)//匹配注释前缀
                    continue;
                if (Regex.Match(str, "^\\[.*\\]").Success)
                {
                    if (Regex.Match(str, section).Success)
                    {
                        bool tempFind = false;
                        // 遍历接下来的每一行，直到匹配[*]
                        str = sr.ReadLine();
                        while (str != null && !Regex.Match(str, "^\\[.*\\]").Success)
                        {
                            // Splits into at most two parts, so a value may itself contain '='.
                            String[] tempStr = str.Split(new char[] { '=' }, 2);
                            // key is also a regular expression matched anywhere in the trimmed
                            // name, so a longer name containing it matches as well.
                            if (str.Contains("=") && Regex.Match(tempStr[0].Trim(), key).Success)//匹配操作
                            {
                                tempFind = true;
                                // Everything after the first '=' is the value, so a value may hold '='.
                                str = GetPureString(tempStr[1]);
                                if (str != "")
                                {
                                    fullValue += str;
                                    // A trailing ';' marks the end of the entry's value.
                                    if (GetPureString(str)[str.Length - 1].ToString() == ";")
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Lines that do not start the key are taken only as continuation
                                // lines after the key has been found.
                                if (tempFind)
                                {
                                    bool isKey = false;
                                    if (str.Contains("="))
                                    {
                                        if (str.Contains("\""))
                                        {
                                            if (str.IndexOf("=") < str.IndexOf("\""))
                                                isKey = true;
                                        }
                                        else
                                        {
                                            isKey = true;
                                        }
                                    }
                                    // A line that is itself an entry ends the value before that
                                    // line is added.
                                    if (isKey == false)
                                    {
                                        str = GetPureString(str);
                                        if (str != "")
                                        {
                                            fullValue += str;
                                            if (GetPureString(str)[str.Length - 1].ToString() == ";")
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                            str = sr.ReadLine();
                            str = GetPureString(str);
                        }
                        // Stops at the first matching section that gave any text; otherwise later
                        // matching headers are tried.
                        if (fullValue != "")
                            break;
                    }
                }
            }
            //最后一位如果没有";"则补全
            int max = fullValue.Length - 1;
            // Adds the ';' only when the text has at least two characters, e.g. "12" becomes "12;"
            // but "3" stays "3".
            if (max > 0 && fullValue[max] != ';')
            {
                fullValue += ";";
            }
            sr.Close();
            //去掉逗号前后的空格
            String[] allValueStr = fullValue.Split(new char[] { ',' });
            fullValue = "";
            // Trims the pieces around each comma, e.g. 1 , 2; becomes 1,2;.
            for (int i = 0; i < allValueStr.Length; ++i)
            {
                if (i != allValueStr.Length - 1)
                    fullValue += GetPureString(allValueStr[i]) + ",";
                else
                    fullValue += GetPureString(allValueStr[i]);
            }
            //拆分字符串
            List<string> cutValue = new List<string>();
            string tempValue = "";
            // Each quote, ';' and ',' becomes a token of its own, with the text between them as
            // separate tokens. For example, "a,b",3; becomes " a , b " , 3 ;.
            foreach (char rangeChar in fullValue)
            {
                if (rangeChar == '\"' || rangeChar == ';' || rangeChar == ',')//需要新成一个块
                {
                    if (tempValue != "")
                    {
                        cutValue.Add(tempValue);
                        tempValue = "";
                    }
                    cutValue.Add(rangeChar.ToString());
                }
                else
                {
                    tempValue += rangeChar.ToString();
                }
            }
            //处理.eds中引号内的逗号分号
            string Before = "";
            // Trace for the tokens above: the quote, a and , go onto StackA. The closing quote
            // pops back to the opening one and rebuilds "a,b", which goes to StackB. The comma
            // sets Newstr, 3 becomes a new item, and ; stops parsing with the result ["a,b","3"].
            foreach (string str in cutValue)
            {
                if (str == "\"")
                {
                    // A second quote closes the span; the popped tokens are prepended so the text
                    // keeps its order.
                    if (StackA.Contains("\""))
                    {
                        //取出引号之间的所有值
                        string rbackStr = "";
                        for (int i = StackA.Count - 1; i >= 0; --i)
                        {
                            string removeStack = StackA[i];
                            StackA.RemoveAt(i);
                            if (removeStack == "\"")
                                break;
                            rbackStr = removeStack + rbackStr;
                        }
                        // Without a separating comma, a closed span joins the previous item, so
                        // "ab""cd" over two lines yields the single item abcd.
                        pushToB(rbackStr);
                    }
                    else
                        StackA.Add("\"");
                }
                else if (str == ",")
                {
                    // Outside quotes, a comma only marks that the next push starts a new item. Two
                    // commas in a row first push an empty item, so 1,,2; gives ["1","","2"].
                    if (StackA.Contains("\""))
                    {
                        StackA.Add(",");
                    }
                    else if (Before == ",")
                    {
                        pushToB("");
                        Newstr = true;
                    }
                    else
                        Newstr = true;
                }
                else if (str == ";")
                {
                    // A ';' right after a comma adds a trailing empty item, so 1,; gives ["1",""].
                    // Outside quotes, ';' ends parsing and any tokens after it are ignored.
                    if (Before == ",")
                    {
                        pushToB("");
                        break;
                    }
                    if (StackA.Contains("\""))
                    {
                        StackA.Add(str);
                    }
                    else
                        break;
                }
                else
                {
                    // Plain text inside an open quote waits on StackA; outside quotes it goes
                    // straight to StackB.
                    if (StackA.Count != 0)
                        StackA.Add(str);
                    else
                        pushToB(str);
                }
                Before = str;
            }

            // The caller receives StackB itself, so the next read on this parser clears the
            // caller's list.
            result = StackB;
        }
        public Dictionary<string, string> GetAllEDSVersionFromXmlList(string edsXmlListPath)
        {
            Dictionary<string, string> edsLists = new Dictionary<string, string>();

            string temp_VendCode = "";
            this.ReadString("Device", "VendCode", "", ref temp_VendCode);
            string temp_ProdType = "";
            this.ReadString("Device", "ProdType", "", ref temp_ProdType);
            string temp_ProdName = "";
            this.ReadString("Device", "ProdName", "", ref temp_ProdName);
            int vendCode;
            // IDs are normalised to decimal text, so "0x1A" becomes "26". A value that fails to
            // parse becomes 0, so the lookup uses ProdVendor0 or ProdClass0.
            IntTryParse(temp_VendCode, out vendCode);
            int prodType;
            IntTryParse(temp_ProdType, out prodType);
            temp_VendCode = vendCode.ToString();
            temp_ProdType = prodType.ToString();

            // XElement.Load throws if the file is missing or is not well-formed XML.
            XElement elements = XElement.Load(edsXmlListPath);
            if (elements == null)
                return edsLists;
            // The catalogue is nested as ProdVendor<n>/ProdClass<n>/children. A missing vendor or
            // class element gives an empty list.
            XElement vendElem = elements.Element("ProdVendor" + temp_VendCode);
            XElement classElem = vendElem == null ? null : vendElem.Element("ProdClass" + temp_ProdType);
            if (classElem == null)
                return edsLists;
            IEnumerable<XElement> elems = classElem.Elements();
            foreach (XElement elem in elems)
            {
                // ProdName is compared exactly and case-sensitively. A child without a ProdName
                // attribute makes .Value throw a NullReferenceException.
                if (elem.Attribute("ProdName").Value == temp_ProdName)
                {
                    // Drops the seven-character EdsName prefix, leaving the EDS file name that
                    // RemoveEDSFromXmlList uses to build the element name.
                    string tempName = elem.Name.ToString().Substring(7);
                    string tempValue = elem.Attribute("MajRev").Value + "." + elem.Attribute("MinRev").Value;
                    // Dictionary.Add throws if two children leave the same name.
                    edsLists.Add(tempName, tempValue);
                }
            }
            return edsLists;
        }
        public bool RemoveEDSFromXmlList(string edsXmlListPath)
        {
            Dictionary<string, string> edsLists = new Dictionary<string, string>();

            // Uses the same ID lookup and normalisation as GetAllEDSVersionFromXmlList.
            string temp_VendCode = "";
            this.ReadString("Device", "VendCode", "", ref temp_VendCode);
            string temp_ProdType = "";
            this.ReadString("Device", "ProdType", "", ref temp_ProdType);
            string temp_ProdName = "";
            this.ReadString("Device", "ProdName", "", ref temp_ProdName);
            int vendCode;
            IntTryParse(temp_VendCode, out vendCode);
            int prodType;
            IntTryParse(temp_ProdType, out prodType);
            temp_VendCode = vendCode.ToString();
            temp_ProdType = prodType.ToString();

            XElement elements = XElement.Load(edsXmlListPath);
            if (elements == null)
                return false;

            XElement expectElem;
            // The element is found by the EDS file's name without its extension, e.g. abc.eds
            // gives EdsNameabc.
            String fileName = Path.GetFileNameWithoutExtension(FilePath);
            try
            {
                // If the vendor or class element is missing, Element returns null and the next
                // call throws; the catch turns this into false.
                expectElem = elements.Element("ProdVendor" + temp_VendCode).Element("ProdClass" + temp_ProdType).Element("EdsName" + fileName);
            }
            catch
            {
                return false;
            }
            if (expectElem == null)
                return false;
            expectElem.Remove();
            // Writes the catalogue back over the same file, so the removal is saved at once.
            elements.Save(edsXmlListPath);
            return true;
        }

        private void pushToB(string str)
        { 
            // Appends to the last item unless a comma came before or no item exists yet; starting
            // a new item clears Newstr.
            if (Newstr == false && StackB.Count != 0)
            {
                StackB[StackB.Count - 1] += str;
            }
            else
            {
                StackB.Add(str);
                Newstr = false;
            }
        }
        /*
         * 去除每行前的空格和后面的注释
         */  
        private string GetPureString(string str)
        {
            // Passing null through lets the callers' while loops stop at the end of the file.
            if (str == null)
                return null;
            str = str.Trim();   //去除字符串前后的空格
            // Everything from the first '$' on is dropped, even inside quotes, e.g. " 3; $ note"
            // becomes "3;".
            string[] s = str.Split('$'); //去除后面的注释    
            return s[0].Trim();
        }
        // 支持十六进制的int.TryParse重载
        public static bool IntTryParse(string s, out int result)
        {
            {
                // Any string containing 0x or 0X is parsed as hexadecimal; Convert.ToInt32 with
                // base 16 accepts that prefix, so "0x10" gives 16. Invalid hex text returns false
                // with result 0.
                if (s.Contains("0x") || s.Contains("0X"))
                {
                    try
                    {
                        result = Convert.ToInt32(s, 16);
                    }
                    catch
                    {
                        result = 0;
                        return false;
                    }
                    return true;
                }
                else
                {
                    // Decimal text goes through int.TryParse, which also sets result to 0 on
                    // failure.
                    return int.TryParse(s, out result);
                }
            }
        }
    }
}

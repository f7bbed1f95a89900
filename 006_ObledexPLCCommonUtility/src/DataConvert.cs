/*
 * Static helpers that move device data between forms. They turn IPv4 strings into a subnet string,
 * packed numeric version codes into dotted version strings and back, and byte data into a CRC or a
 * two's-complement word checksum. They also split words into bytes, map bit lengths to tag type
 * names, and turn hex text into bytes. No method keeps state, and GetDdfVersionFromString undoes
 * GetDdfVersionFromLast2Bytes.
 */
using Obledex.PLC.Common.Utility.Extension;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;

namespace Obledex.PLC.Common.Utility
{
    public static class DataConvert
    {
        #region Public Methods
        /// <summary>
        /// 由[IP Address] + [Submask] 換算 [Subnet]
        /// </summary>
        /// <param name="ipAddr">IP Address, ex : 192.168.0.99</param>
        /// <param name="maskAddr">Submask, ex : 255.255.255.0</param>
        /// <returns></returns>
        public static string GetSubnetString(string ipAddr, string maskAddr)
        {
            // Both addresses are converted with the same byte order, so octets at equal indexes
            // pair up for the AND; the result has the IP's length.
            byte[] ipByte = ipAddr.IpStringToByteArray(ByteOrder.LittleEndian);
            byte[] maskByte = maskAddr.IpStringToByteArray(ByteOrder.LittleEndian);
            byte[] subNetByte = new byte[ipByte.Length];

            for (int i = 0; i < subNetByte.Length; i++)
            {
                subNetByte[i] = (byte)(ipByte[i] & maskByte[i]);
            }

            return subNetByte.IpAddressByteToString();
        }

        /// <summary>
        /// IPAddress.TryParse also accepts IPv6 text and short forms such as "10", so this tests
        /// parseability, not a dotted four-part IPv4 string.
        /// </summary>
        public static bool IsValidateIp(string ipAddress)
        {
            IPAddress ip;
            return IPAddress.TryParse(ipAddress, out ip);
        }

        /// <summary>
        /// 用身分證的概念，後面兩碼來換算出DDF版本號
        /// Part Number：0340000000A - 0340000000Z，末兩碼每次更新時加1（末兩碼為A、Z以外的編碼）
        /// </summary>
        /// <param name="ddfVersion"></param>
        /// <returns></returns>
        public static string GetDdfVersionFromLast2Bytes(int ddfVersion)
        {
            // Four hex digits, so 0x1234 gives "1234": major "01", minor "23", then the last digit
            // "4" plus a fixed "0", giving "01.23.40". Only the first four digits are read.
            string versionString = ddfVersion.ToString("X4");

            var majorVersion = "0" + (versionString.Substring(0, 1));
            var minorVersionPrefix = versionString.Substring(1, 2);
            var minorVersion = minorVersionPrefix + "." + versionString.Substring(3, 1) + "0";

            return majorVersion + "." + minorVersion;
        }

        /// <summary>
        /// D300 v1.0.0寫入方式：例 10323 = 01.03.23
        /// </summary>
        public static string GetFunctionCardVersionFromUshort(ushort version)
        {
            // Decimal zero-padded to five digits, so 523 becomes "00523" and then "00.05.23"; the
            // major part always gains a leading "0".
            string versionString = version.ToString("D5");

            string majorVersion = "0" + (versionString.Substring(0, 1));
            string minorVersionPrefix = versionString.Substring(1, 2);
            string minorVersion = minorVersionPrefix + "." + versionString.Substring(3, 2);

            return majorVersion + "." + minorVersion;
        }

        public static string GetDdfVersionFromLast3Bytes(uint ddfVersion)
        {
            // Six hex digits split into three pairs, so 0x010203 gives "01.02.03".
            string versionString = ddfVersion.ToString("X6");

            var majorVersion = (versionString.Substring(0, 2));
            var minorVersionPrefix = versionString.Substring(2, 2);
            var minorVersion = versionString.Substring(4, 2);

            return majorVersion + "." + minorVersionPrefix + "." + minorVersion;

        }

        public static string GetDdfVersionFromLast4Bytes(uint ddfVersion)
        {
            // Eight hex digits are produced but only the first six are used, so 0x01020304 gives
            // "01.02.03" and the low byte is left out.
            string versionString = ddfVersion.ToString("X8");

            var majorVersion = (versionString.Substring(0, 2));
            var minorVersionPrefix = versionString.Substring(2, 2);
            var minorVersion = versionString.Substring(4, 2);

            return majorVersion + "." + minorVersionPrefix + "." + minorVersion;

        }

        /// <summary>
        /// Takes "01.23.40" to "12340" by removing the dots and leading zeros. It then cuts the
        /// trailing "0" that GetDdfVersionFromLast2Bytes appends, leaving "1234" for
        /// ConvertHexStringToUInt32, which restores the original four hex digits.
        /// </summary>
        public static uint GetDdfVersionFromString(string ddfVersion)
        {
            //result is erp number
            ddfVersion = ddfVersion.Replace(".", string.Empty).TrimStart('0');
            // An empty string or one made only of zeros and dots gives 0.
            if (string.IsNullOrEmpty(ddfVersion)) return 0;

            //將末位移除
            ddfVersion = ddfVersion.Substring(0, ddfVersion.Length - 1);

            // A single significant digit, e.g. "0.0.5", leaves nothing once the last character is
            // cut, and also yields 0.
            if (string.IsNullOrWhiteSpace(ddfVersion))
            {
                Debug.Fail("ddfVersion is empty");
                return 0;
            }

            return ddfVersion.ConvertHexStringToUInt32();
        }

        //來自ADAM Port.cs: private ushort CalculateCRCCheckSum( List<byte> listDataArray )
        public static uint CalculateCRCCheckSum(this List<byte> dataArray)
        {
            // The reflected CRC-16 also used by Modbus RTU starts at 0xFFFF. Each byte is XORed in
            // and then shifted right eight times, with 0xA001 XORed in whenever a 1 bit drops out.
            // The value stays within 16 bits, and an empty list returns 0xFFFF.
            uint summaryValue = 0xFFFF;

            foreach (byte data in dataArray)
            {
                summaryValue = summaryValue ^ data;

                for (int i = 0; i < 8; i++)
                {
                    if ((summaryValue & 1) != 0)
                        summaryValue = ((summaryValue >> 1) ^ 0xA001);
                    else
                        summaryValue = (summaryValue >> 1);
                }
            }

            return summaryValue;
        }

        /// <summary>
        /// 用於SF，DC，PRC的修改
        /// 計算DataArray的CheckSum
        /// </summary>
        /// <param name="dataArray"></param>
        /// <returns></returns>
        public static ushort CalculateLRCCheckSum(byte[] dataArray)
        {
            uint byteReverseWord = 0;

            // Bytes are read in pairs, so the array length is expected to be even.
            for (int i = 0; i < dataArray.Length; i += 2)
            {
                ushort wordData = 0;

                byte firstData = dataArray[i];
                byte secondData = dataArray[i + 1];

                // The big-endian branch swaps the pair before BitConverter reads it, so on any
                // machine the first byte is the low byte and the second the high byte.
                if (BitConverter.IsLittleEndian)
                    wordData = BitConverter.ToUInt16(new byte[] { firstData, secondData }, 0);
                else
                    wordData = BitConverter.ToUInt16(new byte[] { secondData, firstData }, 0);

                byteReverseWord += wordData;
            }

            // Two's complement of the word sum cut to 16 bits, so the sum plus the checksum is 0
            // modulo 0x10000: bytes {0x01, 0x02} give word 0x0201 and checksum 0xFDFF.
            byteReverseWord = ~byteReverseWord + 1;

            return (ushort)byteReverseWord;
        }

        public static List<byte> ConvertWordListToByteList(List<ushort> wordList)
        {
            List<byte> dataList = new List<byte>();

            foreach (ushort word in wordList)
            {
                // High byte first, so 0x1234 adds 0x12 and then 0x34.
                byte firstData = Convert.ToByte((word >> 8));
                byte secondData = Convert.ToByte((word & 0xFF));

                dataList.Add(firstData);
                dataList.Add(secondData);
            }

            return dataList;
        }

        public static string ConvertBitLengthToIspTagDataType(int bitLength)
        {
            var dataTypeString = string.Empty;

            if (bitLength < 16)
            {
                return "WORD";
            }

            // Counts whole 16-bit words and drops the remainder: 20 bits gives 1 (WORD), 40 bits
            // gives 2 (DWORD), and 48 bits gives 3, shown as "ARRAY [3] OF WORD".
            var dataType = Math.Floor(bitLength / 16.0);
            switch (dataType)
            {
                case 1:
                    dataTypeString = "WORD";
                    break;

                case 2:
                    dataTypeString = "DWORD";
                    break;

                default:
                    dataTypeString = string.Format("ARRAY [{0}] OF WORD", dataType);
                    break;
            }

            return dataTypeString;
        }

        /// <summary>
        /// key: 16進位字串
        /// return: 由hex字串解析，轉成byte格式
        /// </summary>
        /// <param name="hexStr"></param>
        /// <returns></returns>
        public static byte[] HexStringToByteArray(string hexStr)
        {
            //參考資料: https://stackoverflow.com/questions/311165/how-do-you-convert-a-byte-array-to-a-hexadecimal-string-and-vice-versa

            hexStr = hexStr.TrimEnd();

            // Only trailing whitespace is trimmed. An odd length gets a leading zero, so "ABC"
            // becomes "0ABC" and yields {0x0A, 0xBC}; a non-hex pair makes Convert.ToByte throw.
            if ((hexStr.Length % 2) != 0)
            {
                hexStr = "0" + hexStr;
            }

            int jumpCount = hexStr.Length;
            byte[] retVal = new byte[jumpCount / 2];

            for (int i = 0; i < jumpCount; i = i + 2)
                retVal[i / 2] = Convert.ToByte(hexStr.Substring(i, 2), 16);

            return retVal;
        }
        #endregion Public Methods
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace Obledex.PLC.Common.Utility.Extension
{
    /// <summary>
    /// Conversions of text: hex and IP text to numbers and bytes, fixed-length UTF-8 fields,
    /// clean-up of control characters, and AES encryption to and from Base64.
    /// </summary>
    public static class StringExtension
    {
        public static uint ConvertHexStringToUInt32(this string hexString)
        {
            return Convert.ToUInt32(hexString, 16);
        }

        /// <summary>
        /// The four octets of a dotted IPv4 address in byteOrder.
        /// </summary>
        public static byte[] IpStringToByteArray(this string ipAddress, ByteOrder byteOrder)
        {
            byte[] bytes = IPAddress.Parse(ipAddress).GetAddressBytes();
            if (byteOrder == ByteOrder.LittleEndian) Array.Reverse(bytes);
            return bytes;
        }

        public static uint IpAddressStringToUint(this string ipAddress)
        {
            return BitConverter.ToUInt32(ipAddress.IpStringToByteArray(ByteOrder.LittleEndian), 0);
        }

        /// <summary>
        /// UTF-8 bytes cut or padded with zeros to length bytes, reversed when reverse is true.
        /// </summary>
        public static byte[] ConvertToUtf8Bytes(this string text, int length, bool reverse = false)
        {
            byte[] bytes = new byte[length];
            byte[] utf8 = Encoding.UTF8.GetBytes(text ?? string.Empty);
            Array.Copy(utf8, bytes, Math.Min(length, utf8.Length));
            if (reverse) Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// Replaces each control character other than CR, LF and tab with replacement.
        /// </summary>
        public static string RemoveNonPrintableCharacterWithoutNewLine(this string text, string replacement)
        {
            var builder = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (char.IsControl(c) && c != '\r' && c != '\n' && c != '\t') builder.Append(replacement);
                else builder.Append(c);
            }
            return builder.ToString();
        }

        /// <summary>
        /// AES-256-CBC with a key hashed from key by SHA-256; the Base64 text holds a random IV
        /// followed by the cipher text of the UTF-8 plain text.
        /// </summary>
        public static bool TryAesEncryptToBase64String(this string plainText, string key, out string base64)
        {
            base64 = string.Empty;
            try
            {
                using (var aes = CreateAes(key))
                using (var memory = new MemoryStream())
                {
                    aes.GenerateIV();
                    memory.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(memory, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    base64 = Convert.ToBase64String(memory.ToArray());
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reverse of TryAesEncryptToBase64String; false for text that is not Base64, too short,
        /// or not encrypted with key.
        /// </summary>
        public static bool TryAesDecryptFromBase64String(this string base64, string key, out string plainText)
        {
            plainText = string.Empty;
            try
            {
                byte[] data = Convert.FromBase64String(base64.Trim());
                using (var aes = CreateAes(key))
                {
                    aes.IV = data.Take(16).ToArray();
                    using (var decryptor = aes.CreateDecryptor())
                    {
                        byte[] plain = decryptor.TransformFinalBlock(data, 16, data.Length - 16);
                        plainText = Encoding.UTF8.GetString(plain);
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static Aes CreateAes(string key)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            return aes;
        }
    }
}

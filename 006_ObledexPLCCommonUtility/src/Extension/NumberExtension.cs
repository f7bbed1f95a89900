using System;

namespace Obledex.PLC.Common.Utility.Extension
{
    /// <summary>
    /// Byte-order and IP helpers for numbers. An IP address as uint holds its first octet in the
    /// most significant byte: 192.168.1.5 is 0xC0A80105.
    /// </summary>
    public static class NumberExtension
    {
        public static ushort ReverseBytes(this ushort value)
        {
            return (ushort)((value >> 8) | (value << 8));
        }

        public static short ReverseBytes(this short value)
        {
            return (short)((ushort)value).ReverseBytes();
        }

        public static uint ReverseBytes(this uint value)
        {
            return (value >> 24) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (value << 24);
        }

        public static string ToIpAddressString(this uint ipAddress)
        {
            return $"{ipAddress >> 24}.{(ipAddress >> 16) & 0xFF}.{(ipAddress >> 8) & 0xFF}.{ipAddress & 0xFF}";
        }

        /// <summary>
        /// Dotted text of four address bytes given in byteOrder.
        /// </summary>
        public static string IpAddressByteToString(this byte[] ipBytes, ByteOrder byteOrder = ByteOrder.LittleEndian)
        {
            byte[] bytes = (byte[])ipBytes.Clone();
            if (byteOrder == ByteOrder.LittleEndian) Array.Reverse(bytes);
            return string.Join(".", bytes);
        }
    }
}

/*
 * Computes the standard reflected CRC-32 checksum of a byte array or a whole file. A static
 * constructor fills a 256-entry lookup table once, and every overload funnels into the
 * table-driven loop, which starts from all ones and inverts the final value.
 */
using System;
using System.IO;

namespace Obledex.Communication.Protocol
{
    public static class ErrorDetection
    {
        public static class Crc
        {
            /// <summary>
            /// Each entry is its byte value shifted right eight times, XORing in the reversed
            /// polynomial whenever a set low bit drops out.
            /// </summary>
            static Crc()
            {
                var dwPolynomial = 0xEDB88320;
                crc32Table = new uint[256];
                uint crc;
                for (uint i = 0; i < crc32Table.Length; i++)
                {
                    crc = i;
                    for (int j = 8; j > 0; j--)
                    {
                        if ((crc & 1) == 1)
                            crc = (crc >> 1) ^ dwPolynomial;
                        else
                            crc >>= 1;
                    }
                    crc32Table[i] = crc;
                }
            }

            private static readonly uint[] crc32Table;

            public static uint ComputeCrc32(byte[] bytes)
            {
                return ComputeCrc32(bytes, bytes.Length, 0);
            }

            public static uint ComputeCrc32(byte[] bytes, int length, int offset = 0)
            {
                var crc = 0xFFFFFFFF;
                // Bytes are read from offset up to length minus one, so length acts as an end
                // index rather than a count.
                for (int i = offset; i < length; ++i)
                {
                    crc = (crc >> 8) ^ crc32Table[(crc ^ bytes[i]) & 0xff];
                }
                return ~crc;
            }

            public static UInt32 ComputeCrc32(string filePath)
            {
                return ComputeCrc32(File.ReadAllBytes(filePath));
            }
        }
    }
}

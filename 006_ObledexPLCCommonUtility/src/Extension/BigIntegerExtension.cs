/*
 * Reads single bits or bit ranges from a BigInteger and formats it as binary, hex or octal text.
 * The bit reads shift right and mask the lowest bit, so a negative input is read in
 * two's-complement form, with its sign bits extending upward. The binary and octal writers walk
 * the little-endian two's-complement bytes from ToByteArray, starting at the most significant end,
 * then drop leading zeros and return "0" for zero.
 */
using System;
using System.Numerics;
using System.Text;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class BigIntegerExtension
    {
        public static bool GetBitState(this BigInteger input, int bitNumber)
        {
            // Example: input 10 (1010b) with bitNumber 1 masks to 1, so the result is true.
            BigInteger inputBit = (input >> bitNumber) & 1;
            return inputBit == 1 ? true : false;
        }

        public static int GetBitValue(this BigInteger input, int bitNumber)
        {
            BigInteger inputBit = (input >> bitNumber) & 1;
            return (int)inputBit;
        }

        public static int GetBitRangeValue(this BigInteger input, int bitNumberStart, int bitNumberEnd)
        {
            StringBuilder strBit = new StringBuilder();
            BigInteger inputBit = BigInteger.Zero;
            int rangeValue = bitNumberEnd - bitNumberStart;
            if (rangeValue < 0) throw new Exception();
            if (rangeValue == 0) return GetBitValue(input, bitNumberStart);
            for (int i = 0; i < rangeValue + 1; i++)
            {
                inputBit = (input >> (bitNumberStart + i)) & 1;
                // Each higher bit is put at the front, so the string reads most significant first.
                // Example: 54 (110110b) with start 1 and end 3 reads 1, 1, 0 and builds "011",
                // which gives 3.
                strBit.Insert(0, inputBit.ToString());//insert to first position
            }
            // A range wider than 32 bits makes Convert.ToInt32 throw; a range of exactly 32 bits
            // whose top bit is 1 comes back negative.
            int retu = Convert.ToInt32(strBit.ToString(), 2);
            return retu;
        }
        public static string ToBinString(this BigInteger input)
        {
            var bytes = input.ToByteArray();
            // The last byte is the most significant. Example: 128 gives bytes 0x80, 0x00, which
            // build "0" then "10000000", trimmed to "10000000".
            int idx = bytes.Length - 1;

            // Create a StringBuilder having appropriate capacity.
            var base2 = new StringBuilder(bytes.Length * 8);

            // Convert first byte to binary.
            var binary = Convert.ToString(bytes[idx], 2);

            // Ensure leading zero exists if value is positive.
            if (binary[0] != '0' && input.Sign == 1) base2.Append('0');

            // Append binary string to StringBuilder.
            base2.Append(binary);

            // Convert remaining bytes adding leading zeros.
            for (idx--; idx >= 0; idx--) base2.Append(Convert.ToString(bytes[idx], 2).PadLeft(8, '0'));

            return input.IsZero ? "0" : base2.ToString().TrimStart('0');
        }

        public static string ToHexString(this BigInteger input)
        {
            // BigInteger's "X" format keeps room for the sign, so a positive value whose top hex
            // digit is 8 or more gains a leading 0, e.g. 255 gives "0FF".
            string hex = input.ToString("X");
            return hex;
        }
        public static string ToOctString(this BigInteger input)
        {
            var bytes = input.ToByteArray();
            int idx = bytes.Length - 1;

            // Create a StringBuilder having appropriate capacity.
            var base2 = new StringBuilder((bytes.Length / 3 + 1) * 8);

            // The first group takes the leftover Length % 3 bytes, so the rest split into whole
            // 24-bit groups of exactly 8 octal digits each. Example: 512 has bytes 0x00, 0x02;
            // both form the first group, 0x0200, written as "1000".
            int trio = bytes.Length % 3;
            if (trio == 0)
                trio = 3;
            int threeBytes = 0;
            for (; trio != 0; trio--)
            {
                threeBytes <<= 8;
                threeBytes += bytes[idx--];
            }

            // Convert first byte(s) to octal.
            var binary = Convert.ToString(threeBytes, 8);
            // Ensure leading zero exists if value is positive.
            if (binary[0] != '0' && input.Sign == 1) base2.Append('0');

            // Append octal string to StringBuilder.
            base2.Append(binary);

            // Convert remaining bytes adding leading zeros.
            for (; idx >= 0; idx -= 3)
            {
                threeBytes = (bytes[idx] << 16) + (bytes[idx - 1] << 8) + bytes[idx - 2];
                base2.Append(Convert.ToString(threeBytes, 8).PadLeft(8, '0'));
            }

            return input.IsZero ? "0" : base2.ToString().TrimStart('0');
        }
    }
}

using System;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class DoubleExtension
    {
        /*
        https://msdn.microsoft.com/zh-cn/library/system.bitconverter.dotnet(v=vs.110).aspx
        We assume the least significant portion of the input number has the smallest index, that is:

        1. A double | DotNet bits | Presentation Layout
        
             IEEE 754 Double

Word  3                  6       4                                 0
BYTE      7        6        5        4        3        2        1        0
BIT   0123 4567 0123 4567 0123 4567 0123 4567 0123 4567 0123 4567 0123 4567
      s=1b eeee eeee eeee mmmm mmmm mmmm mmmm mmmm mmmm mmmm mmmm mmmm mmmm
      SIGN  BiasedExp                     Mantissa

Bit Value Range:
 0000 0000  0000 0000  0000 0000  0000 0000  0000 0000  0000 0000  0000 0000 0000
 7654 3210 |7654 3210 |7654 3210 |7654 3210 |7654 3210 |7654 3210 |7654 3210 |7654 3210
 低 <---------------------------------------------------------------------------高|
         >

2. The IEEE-754 presentation layout has mantissa counts from right to left
        */


        public static string ToIEEE754HexString(this double input)
        {
            // Raw IEEE 754 bits, always 16 hex digits. Example: 1.0 gives "3FF0000000000000".
            long value = BitConverter.DoubleToInt64Bits(input);
            var bitWidth = (int)8 * 2;
            string hex = value.ToString("X" + bitWidth.ToString());
            return hex;
        }

        public static bool ToleranceEquals(this double input, double obj)
        {
            // The tolerance is 1e-5 of input, not of obj, so a.ToleranceEquals(b) can differ from
            // b.ToleranceEquals(a). An input of 0 needs an exact match. Example: 100 vs 100.0009
            // has tolerance 0.001, so true.
            double range_tol = Math.Abs(input * 0.00001);
            return (Math.Abs(input - obj) <= range_tol);
        }

        public static string ToString(this double input, byte decimalPlace)
        {
            // Builds e.g. "{0:F2}" for 2 places. The output uses the current culture's decimal
            // separator.
            string fString = string.Format("{{0:F{0}}}", decimalPlace);
            return string.Format(fString, input);
        }
    }
}

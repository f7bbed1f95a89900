using System;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class FloatExtension
    {
        /*
        https://msdn.microsoft.com/zh-cn/library/system.bitconverter.dotnet(v=vs.110).aspx
         IEEE 754 Float

Word  1                      0
BYTE      1        2        3        4 
BIT   0123 4567 0123 4567 0123 4567 0123 4567
      s=1b eeee eeee emmm mmmm mmmm mmmm mmmm
      SIGN  BiasedExp       Mantissa

Bit Value Range:
 0000 0000  0000 0000  0000 0000  0000 0000 0000
 7654 3210 |7654 3210 |7654 3210 |7654 3210 |7654 3210 
 低 <------------------------------------高|
         >
        低               高                低               高
BYTE:(1.2.2.4) |(2.1)(4.3)|(6.5)(8.7)|(Word1(BYTE 2.1))(3) (Word0(4))


         */



        public static string ToIEEE754HexString(this float input)
        {
            // Reinterprets the float's bits, always 8 hex digits. Example: 1.0f gives "3F800000"
            // and -1.0f gives "BF800000".
            byte[] floatb = BitConverter.GetBytes(input);
            int value = BitConverter.ToInt32(floatb, 0);
            var bitWidth = (int)8;
            string hex = value.ToString("X" + bitWidth.ToString());
            return hex;
        }
        public static bool ToleranceEquals(this float input, float obj)
        {
            // The relative tolerance is 1e-4 of input only, so the check is not symmetric, and an
            // input of 0 needs an exact match.
            float range_tol = Math.Abs(input * 0.0001f);
            return (Math.Abs(input - obj) <= range_tol);
        }
    }
}

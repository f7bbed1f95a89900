using System;
namespace Obledex.CSharp
{
    public static class Variables
    {
        /// <summary>
        /// Calculate the decimals of a float number
        /// </summary>  
        /// <param name="value"></param>
        /// <returns></returns>
        public static int RoundOff(double value)
        {
            // ToString follows the current culture, so where the decimal separator is not '.',
            // this returns 0.
            string strval = value.ToString();
            int dotposition = strval.IndexOf('.');
            if (dotposition > 0)
                return strval.Length - dotposition - 1;
            else
                return 0;
        }        
    }
}

namespace Obledex.CSharp
{
    public static class StringExtension
    {
        /// <summary>
        /// remove a part of the string
        /// </summary>
        /// <param name="input"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Skip(this string input, int offset, int length)
        { 	       
            // Removes length characters starting at offset: "abcdef".Skip(1, 2) gives "adef".
            // Throws if offset + length passes the end.
            var stringarray = input.Substring(0, offset) + input.Substring(offset + length);
            return stringarray;
        }


    }


}

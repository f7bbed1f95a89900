/*
 * Extension method that joins a string's lines with single spaces.
 */
using System.Text.RegularExpressions;

namespace Obledex.General.CSharp
{
    public static class StringExtension
    {
        public static string RemoveNewlineCharacter(this string oldString)
        {
            if (string.IsNullOrWhiteSpace(oldString))
            {
                return oldString;
            }
            // CRLF is tried before lone CR or LF, so "a\r\nb" gives "a b", not "a  b".
            return string.Join(" ", Regex.Split(oldString, "(?:\\r\\n|\\n|\\r)"));
        }
    }
}

using System.Text.RegularExpressions;

namespace WelroVio
{
    public partial class RegProductInfo
    {
        /// <summary>
        /// The MSI product code is the first braced GUID in the text, e.g. "/x {GUID}" or a
        /// Transforms path; empty when the text holds none.
        /// </summary>
        internal static string RetrieveProductCode(string text)
        {
            return Regex.Match(text, @"\{[0-9A-Fa-f]{8}(-[0-9A-Fa-f]{4}){3}-[0-9A-Fa-f]{12}\}").Value;
        }
    }

    public partial class RegInstallerProductInfo
    {
        private static string RetrieveProductCode(string text)
        {
            return RegProductInfo.RetrieveProductCode(text);
        }
    }
}

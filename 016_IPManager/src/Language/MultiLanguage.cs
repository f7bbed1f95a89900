using System.Resources;

namespace IPManager.Language
{
    /// <summary>
    /// The window's texts: str from the embedded resource "IPManager." + filename, in the current UI
    /// culture.
    /// </summary>
    static class MultiLanguage
    {
        public static string GetString(string filename, string str)
        {
            return new ResourceManager("IPManager." + filename, typeof(MultiLanguage).Assembly).GetString(str);
        }
    }
}

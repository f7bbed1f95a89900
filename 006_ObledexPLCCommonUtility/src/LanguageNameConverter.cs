using System.Collections.Generic;

namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// 用於處理語言對映
    /// </summary>
    public static class LanguageNameConverter
    {
        /// <summary>
        /// The two maps must be kept as exact inverses of each other.
        /// </summary>
        private static readonly Dictionary<string, string> _cultureNameToWtlMap = new Dictionary<string, string>
        {
            {"zh-TW", "CHT"},
            {"zh-CN", "CHS"},
            {"ru-RU", "RUS"},
            {"tr-TR", "TUR"},
            {"en-US", "ENG"},
        };

        private static readonly Dictionary<string, string> _wtlToCultureNameMap = new Dictionary<string, string>
        {
            { "CHT", "zh-TW"},
            { "CHS", "zh-CN" },
            { "RUS", "ru-RU" },
            { "TUR", "tr-TR" },
            { "ENG", "en-US" },
        };

        /// <summary>
        /// "zh-TW" -> "CHT", "zh-CN" -> "CHS", "en-US" -> "ENG"
        /// ENG is the default.
        /// </summary>
        /// <param name="cultureName"></param>
        /// <returns></returns>
        public static string CultureNameToWindowsThreeLetter(string cultureName)
        {
            string result;
            // Unknown culture names map to ENG. A null cultureName throws ArgumentNullException.
            if (!_cultureNameToWtlMap.TryGetValue(cultureName, out result))
                // set English as the default
                result = _cultureNameToWtlMap["en-US"];
            return result;
        }
        /// <summary>
        /// "CHT" -> "zh-TW", "CHS" -> "zh-CN", "ENG" -> "en-US"
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        public static string WindowsThreeLetterToCultureName(string lang)
        {
            string result;
            // Unknown codes map to en-US, and null throws. The key match is case-sensitive, so
            // "eng" is unknown.
            if (!_wtlToCultureNameMap.TryGetValue(lang, out result))
                // set English as the default
                result = _wtlToCultureNameMap["ENG"];
            return result;
        }

        /// <summary>
        /// Returns true if input value is known, otherwise returns false
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        public static bool IsRecognizedWindowsThreeLetter(string lang)
        {
            // Use this check to tell a real ENG from the fallback, since the conversion never
            // signals an unknown input.
            return _wtlToCultureNameMap.ContainsKey(lang);
        }
    }
}

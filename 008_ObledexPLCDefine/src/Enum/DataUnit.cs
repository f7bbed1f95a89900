/*
 * PrimaryKeyword holds codes "0" to "3", and "-1" for Unknown, which differ from Unknown's enum
 * value 4. Word and BitOrWord share the ISPAttribute "WORD".
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;

namespace Obledex.PLC.Define.Enum
{
    public enum DataUnit
    {
        [PrimaryKeyword("0")]
        [ISPAttribute("WORD")]
        Word,
        [PrimaryKeyword("1")]
        [ISPAttribute("BOOL")]
        Bit,
        [PrimaryKeyword("2")]
        [ISPAttribute("WORD")]
        BitOrWord,
        [PrimaryKeyword("3")]
        [ISPAttribute("DWORD")]
        DWord,
        [PrimaryKeyword("-1")]
        [ISPAttribute("UNKNOW")]
        Unknown

    }
}

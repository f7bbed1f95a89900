/*
 * IODD version filter. ALL is 0 with a localized label, and the numbered versions use fixed text.
 */
using System.ComponentModel.DataAnnotations;
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using Obledex.PLC.Language;

namespace Obledex.PLC.Define.Enum
{
    public enum IoddVersion
    {
        [PrimaryKeyword("ALL")]
        [Display(Name = nameof(UserInterface.SeclectVersion), ResourceType = typeof(UserInterface))]
        ALL = 0,
        /// <summary>
        /// The hex value repeats the version digits: V10 is 0x10 (16) and V11 is 0x11 (17).
        /// </summary>
        [PrimaryKeyword("V10")]
        [Display(Name = "V10")]
        V10 = 0x10,
        [PrimaryKeyword("V11")]
        [Display(Name = "V11")]
        V11 = 0x11
    }
}

/*
 * Theme choices, each pairing a theme-name keyword with a localized label.
 */
using System.ComponentModel.DataAnnotations;
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using Obledex.PLC.Language;

namespace Obledex.PLC.Define.Enum
{
    public enum EnvironmentSettingThemeStyle
    {
        [PrimaryKeyword("Visual Studio 2013 Dark")]
        [Display(Name = nameof(UserInterface.ThemeStyleDark), ResourceType = typeof(UserInterface))]
        Dark = 0,

        /// <summary>
        /// The Light member's keyword is the Blue theme name, not a Light one.
        /// </summary>
        [PrimaryKeyword("Visual Studio 2013 Blue")]
        [Display(Name = nameof(UserInterface.ThemeStyleLight), ResourceType = typeof(UserInterface))]
        Light = 1
    }
}

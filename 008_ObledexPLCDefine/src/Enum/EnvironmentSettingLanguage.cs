/*
 * Lists the selectable UI languages. Each PrimaryKeyword is a language-region culture tag such as
 * "en-US", and each label comes from a localized UserInterface resource.
 */
using System.ComponentModel.DataAnnotations;
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using Obledex.PLC.Language;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// English is 0, so default(EnvironmentSettingLanguage) selects English with culture "en-US".
    /// </summary>
    public enum EnvironmentSettingLanguage
    {
        [PrimaryKeyword("en-US")]
        [Display(Name = nameof(UserInterface.English), ResourceType = typeof(UserInterface))]
        English = 0,

        [PrimaryKeyword("zh-TW")]
        [Display(Name = nameof(UserInterface.ChineseTraditional), ResourceType = typeof(UserInterface))]
        ChineseTraditional = 1,

        [PrimaryKeyword("zh-CN")]
        [Display(Name = nameof(UserInterface.ChineseSimplified), ResourceType = typeof(UserInterface))]
        ChineseSimplified = 2,

        [PrimaryKeyword("ru-RU")]
        [Display(Name = nameof(UserInterface.Russian), ResourceType = typeof(UserInterface))]
        Russian = 3,

        /// <summary>
        /// Turkish is last at 4; a new language appended as 5 leaves stored values unchanged.
        /// </summary>
        [PrimaryKeyword("tr-TR")]
        [Display(Name = nameof(UserInterface.Turkish), ResourceType = typeof(UserInterface))]
        Turkish = 4
    }
}

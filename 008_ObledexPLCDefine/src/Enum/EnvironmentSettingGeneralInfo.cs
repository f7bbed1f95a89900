/*
 * Keys for the general environment settings. Each carries a Display attribute whose Name is looked
 * up as a property of the UserInterface resource class, so the shown label follows the current UI
 * language.
 */
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.Language;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// nameof ties each label to a UserInterface property, so renaming or removing that resource
    /// entry breaks the build instead of showing a missing label. Resource names differ from member
    /// names, e.g. DISPLAY_MODE uses UIOperatingMode.
    /// </summary>
    public enum EnvironmentSettingGeneralInfo
    {
        /// <summary>
        /// 儲存時是否附加檔案
        /// </summary>
        [Display(Name = nameof(UserInterface.AttachFileWhenSaving), ResourceType = typeof(UserInterface))]
        ATTACHMENT_FILE_WHEN_SAVING = 0,

        /// <summary>
        /// 刪除模組時是否顯示提示字眼
        /// </summary>
        [Display(Name = nameof(UserInterface.AlwaysPromptConfirmation), ResourceType = typeof(UserInterface))]
        PROMPT_CONFIRMATION_WHEN_DELETING_MODULE = 1,

        /// <summary>
        /// 使用上次視窗位置
        /// </summary>
        [Display(Name = nameof(UserInterface.UsingLastFormPosition), ResourceType = typeof(UserInterface))]
        USING_LAST_FORM_POSITION = 2,

        /// <summary>
        /// 視窗主題
        /// </summary>
        [Display(Name = nameof(UserInterface.ThemeStyle), ResourceType = typeof(UserInterface))]
        THEME_STYLE = 3,

        /// <summary>
        /// 操作模式
        /// </summary>
        [Display(Name = nameof(UserInterface.UIOperatingMode), ResourceType = typeof(UserInterface))]
        DISPLAY_MODE = 4
    }
}

namespace Obledex.PLC.Define.Enum
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// 模块状态
    /// </summary>
    public enum ModuleState
    {
        /// <summary>
        /// 离线
        /// </summary>
        OFFLINE = 0x00,

        /// <summary>
        /// 普通状态
        /// </summary>
        [Display(ResourceType = typeof(Obledex.PLC.Language.UserInterface), Name = "ModuleState_Normal")]
        ONLINE = 0x01,

        /// <summary>
        /// 错误状态
        /// </summary>
        [Display(ResourceType = typeof(Obledex.PLC.Language.UserInterface), Name = "ModuleState_Error")]
        ONLINE_ERROR = 0x02,

        /// <summary>
        /// 警告
        /// </summary>
        [Display(ResourceType = typeof(Obledex.PLC.Language.UserInterface), Name = "ModuleState_Waring")]
        ONLINE_WARNING = 0x03,

        /// <summary>
        /// 模块不匹配软件配置
        /// </summary>
        [Display(ResourceType = typeof(Obledex.PLC.Language.UserInterface), Name = "ModuleState_DifferentConfiguration")]
        ONLINE_NOMATCH = 0x04,

        /// <summary>
        /// 模块未配置
        /// </summary>
        [Display(ResourceType = typeof(Obledex.PLC.Language.UserInterface), Name = "ModuleState_NoConfiguration")]
        ONLINE_NOCONFIG = 0x05,

        /// <summary>
        /// 运行
        /// </summary>
        ONLINE_RUN = 0x06,

        /// <summary>
        /// 停止
        /// </summary>
        ONLINE_STOP = 0x07,

        /// <summary>
        /// 运行 + 错误
        /// </summary>
        ONLINE_RUN_ERROR = 0x08,

        /// <summary>
        /// 停止 + 错误
        /// </summary>
        [Display(ResourceType = typeof(Obledex.PLC.Language.UserInterface), Name = "ModuleState_Error")]
        ONLINE_STOP_ERROR = 0x09,

        /// <summary>
        /// 在线
        /// </summary>
        AH_ONLINE = 0x0A,

        /// <summary>
        /// 在线+运转
        /// </summary>
        AH_ONLINE_RUN = 0x0B,

        /// <summary>
        /// 在线+警告
        /// </summary>
        AH_ONLINE_WARNING = 0x0C,

        /// <summary>
        /// 在线+错误
        /// </summary>
        AH_ONLINE_ERROR = 0x0D,

        /// <summary>
        /// 在线+总线错误
        /// </summary>
        AH_ONLINE_BUSFAULT = 0x0E,

        /// <summary>
        /// 在线+运转+警告
        /// </summary>
        AH_ONLINE_RUN_WARRING = 0x0F,

        /// <summary>
        /// 在线+运转+错误
        /// </summary>
        AH_ONLINE_RUN_ERROR = 0x10,

        /// <summary>
        /// 在线+运转+总线错误
        /// </summary>
        AH_ONLINE_RUN_BUSFAULT = 0x11,

        /// <summary>
        /// 在线+错误+总线错误
        /// </summary>
        AH_ONLINE_ERROR_BUSFAULT = 0x12,

        /// <summary>
        /// 在线+运转+错误+总线错误
        /// </summary>
        AH_ONLINE_RUN_ERROR_BUSFAULT = 0x13,

        /// <summary>
        /// 在线+Power设备
        /// </summary>
        AH_ONLINE_POWER = 0x14,

        /// <summary>
        /// Shares its name with NodeEditStatus.ISCUT, but the value here is 0x15 and there it is
        /// 0x01, so converting between the two enums by casting the number will not match them; map
        /// by name or explicitly. Unlike the states that carry a Display attribute, it has no
        /// localized display name.
        /// </summary>
        ISCUT = 0x15
    }
}

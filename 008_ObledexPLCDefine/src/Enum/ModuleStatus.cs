namespace Obledex.PLC.Define.Enum
{
    using System;

    /// <summary>
    /// 模块运行状态
    /// </summary>
    public enum ModuleStatus
    {
        /// <summary>
        /// 停止
        /// </summary>
        STOP = 0x00,

        /// <summary>
        /// 运行
        /// </summary>
        RUN = 0x01,
    }
}

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// 模块支持的分组
    /// </summary>
    public enum ModuleSupportGroup
    {
        /// <summary>
        /// 支持主站(PLC与RTU)
        /// </summary>
        Main = 0x00,

        /// <summary>
        /// 支持从站(RTU)
        /// </summary>
        Extend = 0x01,

        /// <summary>
        /// 支持主站(PLC与RTU)与从站(RTU)
        /// </summary>
        Main_and_Extend_Both = 0x02,
    }
}

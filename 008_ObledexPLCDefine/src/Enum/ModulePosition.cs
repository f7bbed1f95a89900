namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// 模块位置
    /// </summary>
    public enum ModulePosition
    {
        /// <summary>
        /// 居中
        /// </summary>
        Middle = 0x00,

        /// <summary>
        /// 左侧
        /// </summary>
        Left = 0x01,

        /// <summary>
        /// 右侧
        /// </summary>
        Right = 0x02,
    }
}

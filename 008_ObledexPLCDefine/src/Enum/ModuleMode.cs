namespace Obledex.PLC.Define.Enum
{
    using Obledex.PLC.Common.Utility.Extension;
    using System.ComponentModel.DataAnnotations;
    using static Obledex.PLC.Common.Utility.Extension.EnumExtension;

    /// <summary>
    /// 模块模式
    /// </summary>
    public enum ModuleMode
    {
        /// <summary>
        /// CPU
        /// </summary>
        [PrimaryKeyword("CPU")]
        CPU = 0x00,

        /// <summary>
        /// Module
        /// </summary>
        [PrimaryKeyword("Module")]
        Module = 0x01,

        /// <summary>
        /// AS HW RTU
        /// </summary>
        [PrimaryKeyword("AS HW RTU")]
        AS_HW_RTU = 0x02,

        /// <summary>
        /// AS EIP RTU
        /// </summary>
        [PrimaryKeyword("AS EIP RTU")]
        AS_EIP_RTU = 0x03,

        /// <summary>
        /// AH EIP RTU
        /// </summary>
        [PrimaryKeyword("AH EIP RTU")]
        AH_EIP_RTU = 0x04,

        /// <summary>
        /// 3rd EIP RTU
        /// </summary>
        [PrimaryKeyword("3rd EIP RTU")]
        Third_EIP_RTU = 0x05,

        /// <summary>
        /// FunctionCard
        /// </summary>
        [PrimaryKeyword("FunctionCard")]
        FunctionCard = 0x06,

        /// <summary>
        /// Power
        /// </summary>
        [PrimaryKeyword("Power")]
        Power = 0x07,
    }
}

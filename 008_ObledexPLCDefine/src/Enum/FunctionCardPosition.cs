using System;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// 功能加裝卡位置
    /// </summary>
    public enum FunctionCardPosition
    {
        /// <summary>
        /// 第一排-第一格
        /// </summary>
        Row0_Column0 = 0,

        /// <summary>
        /// 第一排-第二格
        /// </summary>
        Row0_Column1 = 1,

        /// <summary>
        /// 第二排-第一格
        /// </summary>
        Row1_Column0 = 2,

        /// <summary>
        /// 第二排-第二格
        /// </summary>
        Row1_Column1 = 3,

        /// <summary>
        /// 第三排-第一格
        /// </summary>
        Row2_Column0 = 4,

        /// <summary>
        /// 第三排-第二格
        /// </summary>
        Row2_Column1 = 5,

        /// <summary>
        /// 第四排-第一格
        /// </summary>
        Row3_Column0 = 6,

        /// <summary>
        /// 第四排-第二格
        /// </summary>
        Row3_Column1 = 7
    }
}

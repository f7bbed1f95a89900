namespace Obledex.PLC.Define.Project
{
    /// <summary>
    /// The codes are hex strings. Values 0x0001 to 0x0008 are single bits, while 0x0011 and 0x0012
    /// overlap the bit of CPU_MIO.
    /// </summary>
    public static class GroupAttributeDefine
    {
        /// <summary>
        /// Keep Reserve
        /// </summary>
        public static readonly string RESERVE_1 = string.Empty;

        /// <summary>
        /// Keep Reserve
        /// </summary>
        public static readonly string RESERVE_2 = "0x0000";

        /// <summary>
        /// HiddenGroup
        /// </summary>
        public static readonly string HIDDEN_GROUP = "0x0001";

        /// <summary>
        /// HalfHiddenGroup
        /// </summary>
        public static readonly string HALF_HIDDEN_GROUP = "0x0002";

        /// <summary>
        /// SubGroup
        /// </summary>
        public static readonly string SUBGROUP = "0x0004";

        /// <summary>
        /// AxisParameter
        /// </summary>
        public static readonly string AXIS_PARAMETER = "0x0008";

        /// <summary>
        /// CPUMIO
        /// </summary>
        public static readonly string CPU_MIO = "0x0010";

        /// <summary>
        /// AS00SCM_HW_RTU
        /// </summary>
        public static readonly string AS00SCM_HW_RTU = "0x0011";

        /// <summary>
        /// AS00SCM_EIP_RTU
        /// </summary>
        public static readonly string AS00SCM_EIP_RTU = "0x0012";
    }
}

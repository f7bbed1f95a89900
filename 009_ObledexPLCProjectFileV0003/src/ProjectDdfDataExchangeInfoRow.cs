namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    ///     <para>DataExchangeSettingRow</para>
    ///     <para>DataExchangeSettingRow</para>
    ///     数据交换设定行内容
    /// </summary>
    public sealed class ProjectDdfDataExchangeInfoRow
    {
        /// <summary>
        ///     <para>ProjectDataExchangeInfoRow</para>
        /// </summary>
        public ProjectDdfDataExchangeInfoRow()
        {
        }

        /// <summary>
        ///     <para>RowType</para>
        ///     <para>Row Type</para>
        ///     <para>行类型</para>
        /// </summary>
        public DataExchangeInfoRowTypeOptions RowType { get; set; }

        /// <summary>
        ///     <para>LocalStartAddress_Type</para>
        ///     <para>Local Start Address Type</para>
        ///     <para>起始地址 由哪一区域开始</para>
        /// </summary>
        public string LocalStartAddressType { get; set; }

        /// <summary>
        ///     <para>LocalStartAddress_Integer</para>
        ///     <para>Local Start Address Integer</para>
        ///     <para>起始地址 整数</para>
        /// </summary>
        public uint LocalStartAddressInteger { get; set; }

        /// <summary>
        ///     <para>LocalStartAddress_DecimalPoint</para>
        ///     <para>Local Start Address Decimal Point</para>
        ///     <para>起始地址 小数部分</para>
        /// </summary>
        public uint LocalStartAddressDecimalPoint { get; set; }

        /// <summary>
        ///     <para>RemoteStartAddress_Type</para>
        ///     <para>Remote Start Address Type</para>
        ///     起始地址 由哪一区域开始
        /// </summary>
        public string RemoteStartAddressType { get; set; }

        /// <summary>
        ///     <para>RemoteStartAddress_Address</para>
        ///     <para>Remote Start Address Integer</para>
        ///     起始地址 整数
        /// </summary>
        public uint RemoteStartAddressInteger { get; set; }

        /// <summary>
        ///     <para>RemoteStartAddress_DecimalPoint</para>
        ///     <para>Remote Start Address Decimal Point</para>
        ///     起始地址 小数部分
        /// </summary>
        public uint RemoteStartAddressDecimalPoint { get; set; }

        /// <summary>
        ///     <para>Quantity</para>
        ///     <para>Quantity</para>
        ///     <para>数量</para>
        /// </summary>
        public ushort Quantity { get; set; }

        /// <summary>
        ///     <para>Function code</para>
        ///     <para>Function code</para>
        ///     <para>功能码</para>
        /// </summary>
        public ushort FunctionCode { get; set; }
    }
}

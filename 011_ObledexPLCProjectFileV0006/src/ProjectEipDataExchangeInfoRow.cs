namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// DataExchangeInfo 的 rows
    /// </summary>
    public class ProjectEipDataExchangeInfoRow
    {
        /// <summary>
        /// Row 型態
        /// </summary>
        public DataExchangeInfoRowTypeOptions RowType { get; set; }

        /// <summary>
        /// 起始位址的型態 - Master
        /// </summary>
        public EthernetIPLocalAddressType LocalStartAddressType { get; set; }

        /// <summary>
        /// 起始位址的Integer值 - Master
        /// </summary>
        public uint LocalStartAddressInteger { get; set; }


        /// <summary>
        /// 傳輸格式
        /// </summary>
        public TransferFormat TransferFormat { get; set; }
        
        /// <summary>
        /// 數量
        /// </summary>
        public decimal Quantity { get; set; }


        /// <summary>
        /// 使用者定義的資料名稱
        /// </summary>
        public string UserDefineTagName { get; set; }
    }
}

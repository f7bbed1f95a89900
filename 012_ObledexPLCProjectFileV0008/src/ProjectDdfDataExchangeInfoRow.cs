/*
 * One address mapping row: a local and a remote start address, each split into a type string, an
 * integer part and a decimal-point part, plus a quantity and a function code.
 */
using Obledex.PLC.ProjectFile.V0006;
namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectDdfDataExchangeInfo"/>內的 <see cref="ProjectDdfDataExchangeInfo.Rows"/>
    /// </summary>
    public sealed class ProjectDdfDataExchangeInfoRow
    {
        public ProjectDdfDataExchangeInfoRow()
        {
        }

        public DataExchangeInfoRowTypeOptions RowType { get; set; }

        public string LocalStartAddressType { get; set; }

        public uint LocalStartAddressInteger { get; set; }

        public uint LocalStartAddressDecimalPoint { get; set; }

        public string RemoteStartAddressType { get; set; }

        public uint RemoteStartAddressInteger { get; set; }

        public uint RemoteStartAddressDecimalPoint { get; set; }

        /// <summary>
        /// Quantity and FunctionCode are ushort, so each is limited to 0 through 65535.
        /// </summary>
        public ushort Quantity { get; set; }

        public ushort FunctionCode { get; set; }
    }
}

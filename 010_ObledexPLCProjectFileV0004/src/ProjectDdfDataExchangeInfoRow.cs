/*
 * Stores one mapping row, pairing a local start address with a remote one. Each address is kept as
 * a type string, an integer part and a decimal-point part, next to a ushort count (Quantity) and a
 * function code.
 */
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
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

        public ushort Quantity { get; set; }

        public ushort FunctionCode { get; set; }
    }
}

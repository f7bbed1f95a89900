/*
 * One row of an EtherNet/IP data exchange entry, stored in ProjectEipDataExchangeInfo.Rows, giving
 * a local start address, transfer format, quantity and tag name.
 */
using Obledex.PLC.ProjectFile.V0006;
namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectEipDataExchangeInfoRow
    {
        public DataExchangeInfoRowTypeOptions RowType { get; set; }

        public EthernetIPLocalAddressType LocalStartAddressType { get; set; }

        public uint LocalStartAddressInteger { get; set; }


        public TransferFormat TransferFormat { get; set; }

        public decimal Quantity { get; set; }

        public string UserDefineTagName { get; set; }
    }
}

/*
 * Stores one EtherNet/IP mapping row: the row type, a local start address given as a type plus an
 * integer, the transfer format, a quantity and a user-defined tag name. Every member is a plain
 * settable property with no checks.
 */
using Obledex.PLC.ProjectFile.V0006;
namespace Obledex.PLC.ProjectFile.V0004
{
    public class ProjectEipDataExchangeInfoRow
    {
        public DataExchangeInfoRowTypeOptions RowType
        {
            get;
            set;
        }

        public EthernetIPLocalAddressType LocalStartAddressType
        {
            get;
            set;
        }

        public uint LocalStartAddressInteger
        {
            get;
            set;
        }

        public TransferFormat TransferFormat { get; set; }
        /// <summary>
        /// Quantity is a decimal here, unlike the ushort count used by
        /// ProjectDdfDataExchangeInfoRow.
        /// </summary>
        public decimal Quantity
        {
            get;
            set;
        }

        public string UserDefineTagName
        {
            get;
            set;
        }

        public ProjectEipDataExchangeInfoRow()
        {
            
        }
    }
}

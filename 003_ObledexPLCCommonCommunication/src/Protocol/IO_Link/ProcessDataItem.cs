/*
 * Maps one process-data item between an IODD-side and a PLC-side Address over BitLength bits;
 * validation attributes require BitLength to be from 0 to 8192.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Common.Communication.Protocol.IO_Link
{
    public sealed class ProcessDataItem
    {
        public ProcessDataItem()
        {
            this.IoddAddress = new Address();
            this.PlcAddress = new Address();
        }
        public Address IoddAddress { get; set; }
        public Address PlcAddress { get; set; }
        [Required]
        [Range(0, 8192, ErrorMessage = "Bit Length must be >= 0 && <= 8192.")]
        public ushort BitLength { get; set; }
    }
}

/*
 * Holds an error log count and its entries, with the list starting empty so callers can add items
 * without a null check.
 */
namespace Obledex.PLC.Common.Communication.Protocol.AH {
    using System.Collections.Generic;

    public sealed class AhModuleDiagnosis {
        public ushort ErrorLogCount { get; set; }
        public List<AhErrorLogData> ErrorLogItems { get; set; }

        public AhModuleDiagnosis() {
            ErrorLogItems = new List<AhErrorLogData>();
        }
    }
}

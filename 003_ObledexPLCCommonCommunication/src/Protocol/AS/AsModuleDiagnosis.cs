/*
 * Holds an error log as a stored count plus an entry list; nothing here keeps the two equal.
 */
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsModuleDiagnosis
    {
        public AsModuleDiagnosis()
        {
            ErrorLogItems = new List<AsErrorLogItem>();
        }

        public ushort ErrorLogCount { get; set; }

        public List<AsErrorLogItem> ErrorLogItems { get; set; }
    }
}

/*
 * Groups the data-exchange settings for one protocol. It is a named, numbered entry that owns a
 * list of ProjectDdfDataExchangeInfo entries, plus flags saying whether the update cycle or the
 * connection timeout applies to every entry.
 */
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectDdfDataExchange
    {
        public ProjectDdfDataExchange()
        {
            // The list starts empty rather than null, so entries can be added to a new object at
            // once.
            DdfDataExchangeInfoList = new List<ProjectDdfDataExchangeInfo>();
        }

        public int Id { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// Modbus or CanOpen or ...
        /// </summary>
        public ProtocolType ProtocolType { get; set; }

        public List<ProjectDdfDataExchangeInfo> DdfDataExchangeInfoList { get; set; }

        public DataExchangeMode DataExchangeMode { get; set; }

        public bool AutonScanFirstTime { get; set; }

        public bool UpdateCycleApplyToAll { get; set; }

        public bool ConnectionTimeoutApplyToAll { get; set; }

    }
}

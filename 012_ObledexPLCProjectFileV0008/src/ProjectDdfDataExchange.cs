/*
 * A named data exchange table for one protocol, holding a list of per-connection entries, an
 * exchange mode and flags for how update cycle and timeout settings are applied.
 */
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.Setting;
using Obledex.PLC.ProjectFile.V0006;

//DDF_1_1

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectHardwareConfguration"/>內的 <see cref="ProjectHardwareConfguration.DdfDataExchangeList"/>
    /// </summary>
    public sealed class ProjectDdfDataExchange
    {
        public ProjectDdfDataExchange()
        {
            // The entry list starts empty and non-null, so a new table can take entries without a
            // null check.
            DdfDataExchangeInfoList = new List<ProjectDdfDataExchangeInfo>();
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public ProtocolType ProtocolType { get; set; }

        public List<ProjectDdfDataExchangeInfo> DdfDataExchangeInfoList { get; set; }

        public DataExchangeMode DataExchangeMode { get; set; }

        public bool AutonScanFirstTime { get; set; }

        /// <summary>
        /// These two flags only record a choice; nothing in this class copies values across
        /// entries.
        /// </summary>
        public bool UpdateCycleApplyToAll { get; set; }
        public bool ConnectionTimeoutApplyToAll { get; set; }
    }
}

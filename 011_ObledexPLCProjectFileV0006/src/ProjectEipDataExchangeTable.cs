using System;
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// 設定一个EIP设备的data exchange table
    /// </summary>
    public class ProjectEipDataExchangeTable 
    {
        /// <summary>
        /// 構造子
        /// </summary>
        public ProjectEipDataExchangeTable()
        {
            // Starts as an empty list, so a table with no configured devices has zero entries
            // instead of being null.
            this.DataExchangeInfoList = new List<ProjectEipDataExchangeInfo>();
        }

        /// <summary>
        /// id of the ProjectBus instance where this connection is in
        /// </summary>
        public Guid BusId { get; set; }

        /// <summary>
        /// Network Port 的 Id
        /// </summary>
        public int PortId { get; set; }

        /// <summary>
        /// Assumed Scan Time
        /// </summary>
        public int AssumeScanTime { get; set; }

        /// <summary>
        /// 設備通訊表
        /// </summary>
        public List<ProjectEipDataExchangeInfo> DataExchangeInfoList { get; set; }

    }
}

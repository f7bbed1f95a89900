/*
 * One connection entry in a DDF data exchange table: an enable flag, cycle and timeout values, the
 * remote slave address, IP address and device type, plus its address mapping rows.
 */
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;


namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectDdfDataExchange"/>內的 <see cref="ProjectDdfDataExchange.DdfDataExchangeInfoList"/>
    /// </summary>
    public sealed class ProjectDdfDataExchangeInfo
    {
        public ProjectDdfDataExchangeInfo()
        {
            // Rows starts as an empty list, so a new entry has no mappings until rows are added.
            Rows = new List<ProjectDdfDataExchangeInfoRow>();
        }

        public List<ProjectDdfDataExchangeInfoRow> Rows { get; set; }

        public bool IsEnabled { get; set; }

        public uint UpdateCycle { get; set; }

        public uint ConnectionTimeout { get; set; }

        public bool IsSupportReadWriteSynchronization { get; set; }

        /// <summary>
        /// SlaveAddress and IpAddress are both kept.
        /// </summary>
        public uint SlaveAddress { get; set; }

        public string IpAddress { get; set; }

        public DeviceType RemoteDeviceType { get; set; }

        public int IdCellMerge { get; set; }
    }
}

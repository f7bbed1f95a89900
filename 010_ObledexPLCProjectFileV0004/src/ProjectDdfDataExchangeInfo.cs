/*
 * Describes one remote device in a DDF data exchange: its slave address or IP address, update
 * cycle, connection timeout, remote device type and the address-mapping rows to transfer.
 */
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectDdfDataExchangeInfo
    {
        public ProjectDdfDataExchangeInfo()
        {
            // Rows begins as an empty list, never null, on a newly built object.
            Rows = new List<ProjectDdfDataExchangeInfoRow>();
        }

        public List<ProjectDdfDataExchangeInfoRow> Rows { get; set; }

        public bool IsEnabled { get; set; }

        public uint UpdateCycle { get; set; }

        public uint ConnectionTimeout { get; set; }

        public bool IsSupportReadWriteSynchronization { get; set; }

        public uint SlaveAddress { get; set; }

        public string IpAddress { get; set; }
        public DeviceType RemoteDeviceType { get; set; }

        public int IdCellMerge { get; set; }
    }
}

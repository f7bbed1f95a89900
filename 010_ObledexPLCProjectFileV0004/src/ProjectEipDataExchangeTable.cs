/*
 * Ties a list of EtherNet/IP connections to one bus (BusId) and one port (PortId), with an assumed
 * scan time. The connection list starts empty.
 */
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0004
{
    public class ProjectEipDataExchangeTable
    {
        public ProjectEipDataExchangeTable()
        {
            DataExchangeInfoList = new List<ProjectEipDataExchangeInfo>();
        }
        public System.Guid BusId { get; set; }
        public int PortId { get; set; }
        public int AssumeScanTime { get; set; }
        public List<ProjectEipDataExchangeInfo> DataExchangeInfoList { get; set; }
    }
}

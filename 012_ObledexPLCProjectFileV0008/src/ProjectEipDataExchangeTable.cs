/*
 * Groups EtherNet/IP data exchange entries under one bus Guid and port number, together with an
 * assumed scan time; the constructor starts the entry list empty.
 */
using System;
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectEipDataExchangeTable
    {
        public ProjectEipDataExchangeTable()
        {
            DataExchangeInfoList = new List<ProjectEipDataExchangeInfo>();
        }
        public Guid BusId { get; set; }

        public int PortId { get; set; }
        public int AssumeScanTime { get; set; }

        public List<ProjectEipDataExchangeInfo> DataExchangeInfoList { get; set; }
    }
}

/*
 * Holds the settings of one EtherNet/IP data exchange entry: adapter identity and address,
 * connection instances, timing and trigger options, and its rows. The constructor creates only
 * Rows and ConfigDataList, so both start empty rather than null, while BuildingBlock and the
 * string properties start null until assigned.
 */
using System;
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectEipDataExchangeInfo
    {
        public ProjectEipDataExchangeInfo()
        {
            Rows = new List<ProjectEipDataExchangeInfoRow>();
            ConfigDataList = new List<decimal>();
        }
        public bool UseIecAliasName { get; set; }

        public bool IsEnabled { get; set; }

        public EdsCompareRule EdsCompareRule { get; set; }

        public uint SelectConnection { get; set; }

        public BuildingBlock BuildingBlock { get; set; }


        public string AdapterName { get; set; }

        public string AdapterUserDefineName { get; set; }

        public uint AdapterIpAddress { get; set; }

        /// <summary>
        /// Each row is a ProjectEipDataExchangeInfoRow; ProjectEipDataExchangeTable gathers whole
        /// entries in its DataExchangeInfoList.
        /// </summary>
        public List<ProjectEipDataExchangeInfoRow> Rows { get; set; }

        /// <summary>
        /// Instance numbers, Rpi and ConfigSize are held as decimal, the same type as the items of
        /// ConfigDataList.
        /// </summary>
        public decimal ConfigInstance { get; set; }

        public decimal InputInstance { get; set; }

        public decimal OutputInstance { get; set; }

        public decimal Rpi { get; set; }

        public decimal ConfigSize { get; set; }

        public Multicast Multicast { get; set; }

        public Timeout Timeout { get; set; }

        public TriggerMode TriggerMode { get; set; }

        public PortSegementEnable PortSegementEnable { get; set; }


        public int PortNumber { get; set; }

        public int LinkAddress { get; set; }


        public Guid ParentId { get; set; }


        public Guid Id { get; set; }


        public DataExchangeRemoteRowType RemoteRowType { get; set; }

        public List<decimal> ConfigDataList { get; set; }

    }
}

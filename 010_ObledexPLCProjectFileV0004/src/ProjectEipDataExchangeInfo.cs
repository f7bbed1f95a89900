/*
 * Configures one EtherNet/IP connection to an adapter: the selected connection, the adapter's
 * names and address, the config, input and output instances, RPI, multicast, timeout, trigger and
 * port-segment settings, and the rows that map data. Members in the runtime region carry identity
 * (Id, ParentId), the remote row type and the raw configuration values.
 */
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    public class ProjectEipDataExchangeInfo
    {
        public ProjectEipDataExchangeInfo()
        {
            Rows = new List<ProjectEipDataExchangeInfoRow>();
            // Both lists start empty, so a new entry has no rows and no configuration data instead
            // of null lists.
            ConfigDataList = new List<decimal>();
        }
        public bool UseIecAliasName { get; set; }
        //連線設定
        public bool IsEnabled { get; set; }
        public EdsCompareRule EdsCompareRule { get; set; }
        public uint SelectConnection { get; set; }
        public BuildingBlock BuildingBlock { get; set; }
        public string AdapterName { get; set; }
        public string AdapterUserDefineName { get; set; }
        /// <summary>
        /// The adapter address is stored as a uint, not as text, in the same way as
        /// ProjectPortEtherNetIp.IpAddress.
        /// </summary>
        public uint AdapterIpAddress { get; set; }
        public List<ProjectEipDataExchangeInfoRow> Rows { get; set; }

        public decimal ConfigInstance { get; set; }
        public decimal InputInstance { get; set; }
        public decimal OutputInstance { get; set; }

        public decimal Rpi { get; set; }

        /// <summary>
        /// ConfigSize is a value separate from ConfigDataList, and nothing here keeps the two in
        /// step.
        /// </summary>
        public decimal ConfigSize { get; set; }

        public Multicast Multicast { get; set; }

        public Timeout Timeout { get; set; }
        public TriggerMode TriggerMode { get; set; }

        public PortSegementEnable PortSegementEnable { get; set; }
        public int PortNumber { get; set; }
        public int LinkAddress { get; set; }
        #region  runtime
        public System.Guid ParentId { get; set; }
        public System.Guid Id { get; set; }
        public DataExchangeRemoteRowType RemoteRowType { get; set; }
        public List<decimal> ConfigDataList { get; set; }
        #endregion
    }
}

using System;
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// EIP Data Exchange Info 的 project file
    /// </summary>
    public class ProjectEipDataExchangeInfo
    {
        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectEipDataExchangeInfo()
        {
            // Both lists start empty rather than null, so a freshly built info can be enumerated
            // or appended to without a null check. A loaded file can still set either one to null
            // through the public setters.
            this.Rows = new List<ProjectEipDataExchangeInfoRow>();
            // ConfigDataList holds the configuration data as decimal values. The shown code never
            // checks its length against ConfigSize, so the two can disagree.
            this.ConfigDataList = new List<decimal>();
        }
        /// <summary>
        /// 是否使用IEC別名
        /// </summary>
        public bool UseIecAliasName { get; set; }

        /// <summary>
        /// 是否Enable
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// 比對規則 EDS File Identification
        /// </summary>
        public EdsCompareRule EdsCompareRule { get; set; }

        /// <summary>
        /// 選擇的連線
        /// </summary>
        public uint SelectConnection { get; set; }

        /// <summary>
        /// Building Block
        /// </summary>
        /// <remarks>
        /// 這裡屬於功能上的需求,EIP本身沒有Building Block 這個東西.
        /// </remarks>
        public BuildingBlock BuildingBlock { get; set; }

        /// <summary>
        /// 預設連線的名稱
        /// </summary>
        public string AdapterName { get;  set; }

        /// <summary>
        /// 使用者定義的連線名稱
        /// </summary>
        public string AdapterUserDefineName { get; set; }

        /// <summary>
        /// 預設IP
        /// </summary>
        public uint AdapterIpAddress { get; set; }

        /// <summary>
        /// DataExchangeInfo的Rows
        /// </summary>
        public List<ProjectEipDataExchangeInfoRow> Rows { get; set; }

        /// <summary>
        /// 連線的 Connection Point  - Configuration Instance
        /// </summary>
        public decimal ConfigInstance { get; set; }

        /// <summary>
        /// 連線的 Connection Point  - Input Instance
        /// </summary>
        public decimal InputInstance { get; set; }

        /// <summary>
        /// 連線的 Connection Point  - Output Instance
        /// </summary>
        public decimal OutputInstance { get; set; }

        /// <summary>
        /// 監控Slave時的更新資料的週期
        /// </summary>
        public decimal Rpi { get; set; }

        /// <summary>
        /// 連線的 Connection Point  - Configuration Size from EDS File
        /// </summary>
        public decimal ConfigSize { get; set; }

        /// <summary>
        /// 連線的數值  - Multicast
        /// </summary>
        public Multicast Multicast { get; set; }


        /// <summary>
        /// The timeout setting
        /// </summary>
        public Timeout Timeout { get; set; }

        /// <summary>
        /// Trigger mode (Cyclic or COS)
        /// </summary>
        public TriggerMode TriggerMode { get; set; }

        /// <summary>
        /// EIP's subnet is one based on network port or two
        /// </summary>
        public PortSegementEnable PortSegementEnable { get; set; }

        /// <summary>
        /// device's port number
        /// </summary>
        public int PortNumber { get; set; }

        /// <summary>
        /// slave node's address in this LAN
        /// </summary>
        public int LinkAddress { get; set; }

        /// <summary>
        /// id of the corresponding EIP master's ProjectNodeInfo_EIP_Master
        /// </summary>
        public Guid ParentId { get; set; }

        /// <summary>
        /// the id of this data exchange table
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Build data exchange table by exclusive vendor EDS, EtherConnect EDS, Standard EDS or None
        /// </summary>
        public DataExchangeRemoteRowType RemoteRowType { get; set; }

        /// <summary>
        /// config data
        /// </summary>
        public List<decimal> ConfigDataList { get; set; }
    }
}

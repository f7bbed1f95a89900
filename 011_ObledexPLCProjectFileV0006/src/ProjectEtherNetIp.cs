using Obledex.PLC.ProjectFile.Setting;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// ProjectEtherNetIp
    /// </summary>
    public class ProjectEtherNetIp
    {
        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectEtherNetIp()
        {
            // All three lists start empty, so a module that has no EDS data still carries a
            // ProjectEtherNetIp with empty port, parameter and table lists.
            this.ProjectPortEtherNetIpList = new List<ProjectPortEtherNetIp>();
            // Parameters are kept as No/Name/SetValue strings. Their meaning therefore depends
            // entirely on the EDS file the device was built from.
            this.ProjectEipDeviceParameterList = new List<ProjectEipDeviceParameter>();
            // Each table is tied to a bus through BusId and to a port through PortId. A device can
            // hold one table per bus and port pair.
            this.ProjectEipDataExchangeTableList = new List<ProjectEipDataExchangeTable>();
        }

        /// <summary>
        /// 使用者自訂名稱
        /// </summary>
        public string UserDefineName { get; set; }

        /// <summary>
        /// 從EDS File產生出來的版本號
        /// </summary>
        public string EdsVersion { get; set; }

        /// <summary>
        /// PortEipSettingPage的各Port by PortName
        /// </summary>

        public List<ProjectPortEtherNetIp> ProjectPortEtherNetIpList { get; set; }

        /// <summary>
        /// 模组类型的供应商码,通常由EDS列档
        /// </summary>
        public ushort VendCode { get; set; }

        /// <summary>
        /// 模组类型,通常由EDS列档
        /// </summary>
        public ushort ProdType { get; set; }

        /// <summary>
        /// 模组类型的产品码,通常由EDS列档
        /// </summary>
        public ushort ProdCode { get; set; }

        /// <summary>
        /// 模组类型的主要版本,通常由EDS列档
        /// </summary>
        public byte MajRev { get; set; }

        /// <summary>
        /// 模组类型的次要版本,通常由EDS列档
        /// </summary>
        public byte MinRev { get; set; }

        /// <summary>
        /// 单一EIP设备的参数设定
        /// </summary>
        public List<ProjectEipDeviceParameter> ProjectEipDeviceParameterList { get; set; }

        /// <summary>
        /// 单一EIP设备的DataExchangeTable
        /// </summary>
        public List<ProjectEipDataExchangeTable> ProjectEipDataExchangeTableList { get; set; }
    }
}

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// Per-device hardware settings saved in the project. Every list and sub-object is created in
    /// the constructor except DeviceRange, which stays null until set or loaded.
    /// </summary>
    public class ProjectHardwareConfguration
    {
        public ProjectHardwareConfguration()
        {
            DdfParameterValues = new List<ProjectDdfParameterValue>();
            DdfDataExchangeList = new List<ProjectDdfDataExchange>();
            DdfCertificates = new List<ProjectDdfCertificate>();
            IoLinkMaster = new ProjectIoLinkMaster();
            FunctionCardBox = new ProjectFunctionCardBox();
            Dnp3DataExchangeTableList = new List<ProjectDnp3DataExchangeTable>();
        }
        /// <summary>
        /// Setting the display name of device.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Flag that indicates this is a main module.
        /// </summary>
        public bool IsMainModule { get; set; }
        /// <summary>
        /// Flag that indicate this master is using to setup a group shared write.
        /// </summary>
        public bool IsGroupMaster { get; set; }
        /// <summary>
        /// Display device comment on the hardware configuration diagram.
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// Disables this device.
        /// </summary>
        public bool? Enable { get; set; }
        /// <summary>
        /// 1.2版會用到
        /// </summary>
        public bool IsPowerModule { get; set; }
        /// <summary>
        /// DdfVersion and ProdCode start null. Enable is nullable, so a file without it loads as
        /// null, which is distinct from false.
        /// </summary>
        public string DdfVersion { get; set; }
        public string ProdCode { get; set; }
        public bool IsMasterNode { get; set; }

        public RoughProductSeries HostDevice { get; set; }

        /// <summary>
        /// 參數設定值
        /// </summary>
        public List<ProjectDdfParameterValue> DdfParameterValues { get; set; }
        /// <summary>
        /// FunctionCardBox has its own DdfParameterValues and DdfCertificates. Those lists are
        /// separate objects from these device-level ones.
        /// </summary>
        public List<ProjectDdfDataExchange> DdfDataExchangeList { get; set; }
        public List<ProjectDdfCertificate> DdfCertificates { get; set; }
        public ProjectDeviceRange DeviceRange { get; set; }
        public ProjectIoLinkMaster IoLinkMaster { get; set; }
        public ProjectFunctionCardBox FunctionCardBox { get; set; }
        public List<ProjectDnp3DataExchangeTable> Dnp3DataExchangeTableList { get; set; }
    }
}

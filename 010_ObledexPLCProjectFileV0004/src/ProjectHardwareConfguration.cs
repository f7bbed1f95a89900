using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    /// <summary>
    /// The settings of one module. The constructor fills the DDF lists and IoLinkMaster.
    /// DeviceRange starts null.
    /// </summary>
    public class ProjectHardwareConfguration
    {
        public ProjectHardwareConfguration()
        {
            DdfParameterValues = new List<ProjectDdfParameterValue>();
            DdfDataExchangeList = new List<ProjectDdfDataExchange>();
            IoLinkMaster = new ProjectIoLinkMaster();
        }
        public string Name { get; set; }
        // duplicate to ProjectModule.IsMaster
        public bool IsMainModule { get; set; }

        public bool IsGroupMaster { get; set; }

        public string Comment { get; set; }

        public bool? Enable { get; set; }

        public bool IsPowerModule { get; set; }

        public string DdfVersion { get; set; }

        /// <summary>
        /// The value issue from factory export index 8, not module name
        /// </summary>
        public string ProdCode { get; set; }
        // add new properties

        #region list of the project properties added on V0004
        public bool IsMasterNode { get; set; }

        // this is very important propery to reflect to unique profile id
        public RoughProductSeries HostDevice { get; set; }
        /// <summary>
        /// Although it is board-level, there is only 1 map of parameters and values in a hardware v0003
        /// </summary>
        public List<ProjectDdfParameterValue> DdfParameterValues { get; set; }
        public List<ProjectDdfDataExchange> DdfDataExchangeList { get; set; }
           /// <summary>
           /// This is not built in the constructor, so callers must handle null.
           /// </summary>
           public ProjectDeviceRange DeviceRange { get; set; }
        public ProjectIoLinkMaster IoLinkMaster { get; set; }
        #endregion
    }
   
}

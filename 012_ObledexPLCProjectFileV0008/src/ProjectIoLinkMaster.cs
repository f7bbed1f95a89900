using System.Collections.Generic;

//DDF_1_1

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectHardwareConfguration"/>內的 <see cref="ProjectHardwareConfguration.IoLinkMaster"/>
    /// </summary>
    public class ProjectIoLinkMaster
    {
        /// <summary>
        /// The device list starts empty. Each entry's port comes from its own PortIndex.
        /// </summary>
        public ProjectIoLinkMaster()
        {
            IoLinkDevices = new List<ProjectIoLinkDevice>();
        }

        public List<ProjectIoLinkDevice> IoLinkDevices { get; set; }
    }
}

/*
 * An EtherCAT device that adds a list of sub-devices, started empty, to the fields inherited from
 * ProjectNodeInfo_ECAT_DeviceBase.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectNodeInfo_ECAT_Device: ProjectNodeInfo_ECAT_DeviceBase
    {
        public ProjectNodeInfo_ECAT_Device()
        {
            ProjectNodeInfo_ECAT_SubDevices = new List<ProjectNodeInfo_ECAT_SubDevice>();
        }
        public List<ProjectNodeInfo_ECAT_SubDevice> ProjectNodeInfo_ECAT_SubDevices { get; set; }
    }
}

/*
 * An EtherCAT sub-device that adds nothing to ProjectNodeInfo_ECAT_DeviceBase.
 */
using System.Xml.Serialization;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectNodeInfo_ECAT_SubDevice : ProjectNodeInfo_ECAT_DeviceBase
    {
    }
}

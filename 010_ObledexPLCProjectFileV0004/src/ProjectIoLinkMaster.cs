/*
 * Holds the IO-Link devices of one master, starting with an empty list.
 */
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0004
{
    public class ProjectIoLinkMaster
    {
        public ProjectIoLinkMaster()
        {
            IoLinkDevices = new List<ProjectIoLinkDevice>();
        }

        public List<ProjectIoLinkDevice> IoLinkDevices { get; set; }
    }
}

/*
 * Holds the settings shared by EtherCAT devices and sub-devices: identity, names, four ports,
 * group, slots, slave options, PDO mapping, init commands, parameters, distributed clock and I/O
 * mapping. The constructor creates every one of these objects except ProjectGroup, which stays
 * null until assigned, so code that reads the group must check it for null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectNodeInfo_ECAT_DeviceBase
    {
        public ProjectNodeInfo_ECAT_DeviceBase()
        {
            ProjectInformation = new ProjectInformation();
            // Each port is built with its own Port value, A through D, and PhysicsType NONE, so
            // PortNo differs from port to port.
            PortA = new ProjectPortEtherCAT(Port.A);
            PortB = new ProjectPortEtherCAT(Port.B);
            PortC = new ProjectPortEtherCAT(Port.C);
            PortD = new ProjectPortEtherCAT(Port.D);
            ProjectGroup = null;
            Slots = new List<ProjectEcatSlot>();
            ProjectOptions = new ProjectSlaveOptions();
            ProjectPdoMapping = new ProjectPdoMapping();
            ProjectInitCommands = new List<ProjectInitCommand>();
            ProjectParameters = new List<ProjectParameter>();
            ProjectDistributedClock = new ProjectDistributedClock();
            ProjectIoMapping = new List<ProjectIoMapping>();
        }


        /// <summary>
        /// The constructor does not set Id.
        /// </summary>
        public Guid Id { get; set; }

        public ProjectInformation ProjectInformation { get; set; }
        public string UserDefinedName { get; set; }

        public string Comment { get; set; }

        public ProjectPortEtherCAT PortA { get; set; }
        public ProjectPortEtherCAT PortB { get; set; }
        public ProjectPortEtherCAT PortC { get; set; }
        public ProjectPortEtherCAT PortD { get; set; }

        public ProjectGroup ProjectGroup { get; set; }
        public List<ProjectEcatSlot> Slots { get; set; }
        /// <summary>
        /// Project 裡的選項
        /// </summary>
        public ProjectSlaveOptions ProjectOptions { get; set; }
        public ProjectPdoMapping ProjectPdoMapping { get; set; }
        public List<ProjectInitCommand> ProjectInitCommands { get; set; }
        public List<ProjectParameter> ProjectParameters { get; set; }
        public ProjectDistributedClock ProjectDistributedClock { get; set; }

        public List<ProjectIoMapping> ProjectIoMapping { get; set; }
    }
}

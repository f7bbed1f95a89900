/*
 * Holds an EtherCAT master's identifiers, name, comment, sync cycle time and flags; the
 * constructor creates only PortB, built with Port.B and PhysicsType NONE.
 */
using Obledex.PLC.ProjectFile.V0006;
using System;
using System.Xml.Serialization;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectNodeInfo_ECAT_Master
    {
        public ProjectNodeInfo_ECAT_Master()
        {
            PortB = new ProjectPortEtherCAT(Port.B);
        }
        /// <summary>
        /// The constructor sets neither Id nor ModuleId.
        /// </summary>
        public Guid Id { get; set; }
        
        public Guid ModuleId { get; set; }

        public string UserDefinedName { get; set; }

        public string Comment { get; set; }

        public uint SyncCycleTime { get; set; }

        public bool IsDisableAllSlaves { get; set; }

        public bool IsMasterModuleExisted { get; set; }

        public ProjectPortEtherCAT PortB { get; set; }
    }
}

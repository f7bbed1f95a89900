/*
 * Describes one EtherCAT port, its physical type and what it connects to.
 */
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectPortEtherCAT
    {
        public ProjectPortEtherCAT(Port port)
        {
            Port = port;
            PhysicsType = PhysicsType.NONE;
        }

        public ProjectPortEtherCAT()
        {
        } 

        public PhysicsType PhysicsType { get; set; }

        /// <summary>
        /// Port has no setter, so only the Port constructor fixes it, and the parameterless
        /// constructor leaves it at the enum default; PortNo is its numeric value.
        /// </summary>
        public Port Port { get; }

        public int PortNo => (int)Port;

        public ProjectConnectTo ConnectTo { get; set;}
    }
}

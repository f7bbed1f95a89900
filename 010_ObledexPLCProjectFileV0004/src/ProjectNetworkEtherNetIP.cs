/*
 * Defines an EtherNet/IP network whose protocol is fixed and whose scanner is held in MasterNode.
 * It can collect the EtherNet/IP data of the modules found on the master node's racks.
 */
using System.Collections.Generic;
using System.Linq;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    public class ProjectNetworkEtherNetIP : ProjectNetworkBase
    {
        public ProjectNetworkEtherNetIP(ProjectNodeInfo_EIP_Master masterNode, System.Guid networkId) : base(networkId)
        {
            this.MasterNode = masterNode;
        }
        public override ProtocolType Protocol
        {
            get => ProtocolType.EtherNetIp;
            // Assignments are discarded, so the getter keeps returning EtherNetIp whatever value
            // is set.
            set
            {
                //Not Allowed set, do not any thing inside
            }
        }

        public ProjectNodeInfo_EIP_Master MasterNode { get; set; }

        /// <summary>
        /// Chooses racks by the IsNeedRack flag: entity racks when it is true and virtual racks
        /// when it is false, never both. Empty slots are skipped, and modules whose EdsVersion is
        /// null are dropped. For example, an entity rack with three slots, one of them empty and
        /// one holding a module with a null EdsVersion, adds one item. MasterNode and its
        /// ProjectNode must be non-null.
        /// </summary>
        public IEnumerable<ProjectEtherNetIp> GetMasterNodeProjectEtherNetIpList()
        {
            var tmp = new List<ProjectEtherNetIp>();
            if (MasterNode.ProjectNode.IsNeedRack)
            {
                foreach (var rack in MasterNode.ProjectNode.EntityRackInfoList)
                {
                    tmp.AddRange(rack.SlotInfoList.Where(x => x.ModuleInfo != null).Select(x => x.ModuleInfo.ProjectEtherNetIp).Where(x => x.EdsVersion != null));
                }
            }
            else
            {
                foreach (var rack in MasterNode.ProjectNode.VirtualRackInfoList)
                {
                    tmp.AddRange(rack.ModuleInfoList.Select(x => x.ProjectEtherNetIp).Where(x=>x.EdsVersion!=null));
                }
            }
            
            return tmp;
        }
    }
}

/*
 * An EtherNet/IP network with one master node; GetMasterNodeProjectEtherNetIpList collects the
 * EtherNet/IP settings of the modules under that master.
 */
using System.Collections.Generic;
using System.Linq;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectNetworkEtherNetIP : ProjectNetworkBase
    {
        public ProjectNetworkEtherNetIP(ProjectNodeInfo_EIP_Master masterNode, System.Guid networkId)
            : base(networkId)
        {
            MasterNode = masterNode;
        }

        public ProjectNetworkEtherNetIP()
        {
        }

        /// <summary>
        /// The setter discards any value, so Protocol always reads EtherNetIp however it is
        /// assigned.
        /// </summary>
        public override ProtocolType Protocol
        {
            get => ProtocolType.EtherNetIp;
            set { }
        }

        public ProjectNodeInfo_EIP_Master MasterNode { get; set; }

        /// <summary>
        /// Builds a new list on each call from MasterNode.ProjectNode, which must not be null.
        /// IsNeedRack picks the source: the slots of the entity racks, skipping empty slots, or the
        /// modules of the virtual racks. Settings whose EdsVersion is null are dropped. For
        /// example, a rack with three slots, one empty and one holding a module with a null
        /// EdsVersion, adds one item.
        /// </summary>
        public IEnumerable<ProjectEtherNetIp> GetMasterNodeProjectEtherNetIpList()
        {
            var projectEtherNetIps = new List<ProjectEtherNetIp>();
            // 解析 Master
            if (MasterNode.ProjectNode.IsNeedRack)
            {
                //攜帶式 Master
                foreach (var item in MasterNode.ProjectNode.EntityRackInfoList)
                {
                    projectEtherNetIps.AddRange(item.SlotInfoList.Where(x => x.ModuleInfo != null)
                        .Select(x => x.ModuleInfo.ProjectEtherNetIp).Where(x => x.EdsVersion != null));
                }
            }
            else //非攜帶式 Master
            {
                foreach (var item in MasterNode.ProjectNode.VirtualRackInfoList)
                {
                    projectEtherNetIps.AddRange(item.ModuleInfoList.Select(x => x.ProjectEtherNetIp)
                        .Where(x => x.EdsVersion != null));
                }
            }

            return projectEtherNetIps;
        }
    }
}

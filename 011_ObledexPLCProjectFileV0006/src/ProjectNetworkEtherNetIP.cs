/*
 * Models an EtherNet/IP network built around one master node and collects the EtherNet/IP settings
 * of the modules under that master. Protocol always reports EtherNet/IP and ignores writes.
 * GetMasterNodeProjectEtherNetIpList reads MasterNode.ProjectNode, so MasterNode must be assigned
 * first; the parameterless constructor leaves it null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// ProjectNetwork  For EIP
    /// </summary>
    public class ProjectNetworkEtherNetIP : ProjectNetworkBase
    {
        /// <summary>
        /// 构造子
        /// </summary>
        /// <param name="masterNode">The MasterNode to project</param>
        /// <param name="networkId">The network id</param>
        public ProjectNetworkEtherNetIP(ProjectNodeInfo_EIP_Master masterNode, System.Guid networkId)
            : base(networkId)
        {
            // Only this constructor sets MasterNode, which the list method dereferences without a
            // null check.
            this.MasterNode = masterNode;
        }

        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectNetworkEtherNetIP()
            : base()
        {
        }

        /// <inheritdoc/>
        public override ProtocolType Protocol { get => ProtocolType.EtherNetIp; set { /* do nothing*/ } }

        /// <summary>
        /// Master
        /// </summary>
        public ProjectNodeInfo_EIP_Master MasterNode { get; set; }

        /// <summary>
        /// 取得此Master的所有Slave的ProjectEtherNetIp
        /// </summary>
        /// <returns>List of ProjectEtherNetIp of slaves</returns>
        public IEnumerable<ProjectEtherNetIp> GetMasterNodeProjectEtherNetIpList()
        {
            // A fresh list is built on each call, so callers may change it without touching the
            // racks.
            List<ProjectEtherNetIp> projectEtherNetIpList = new List<ProjectEtherNetIp>();

            // 有分有Rack與沒有Rack 1.5A-190. 以下為兩組不同的code.
            if (this.MasterNode.ProjectNode.IsNeedRack)
            {
                // IsNeedRack picks exactly one source: when true, virtual racks are ignored, and
                // otherwise entity racks are ignored.
                foreach (var item in this.MasterNode.ProjectNode.EntityRackInfoList)
                {
                    // Empty slots (null ModuleInfo) are skipped, and modules whose EdsVersion is
                    // null are left out.
                    projectEtherNetIpList.AddRange(item.SlotInfoList.Where(x => x.ModuleInfo != null).Select(x => x.ModuleInfo.ProjectEtherNetIp).Where(x => (x.EdsVersion != null)));
                }
            }
            else
            {
                // AsportModule
                foreach (var item in this.MasterNode.ProjectNode.VirtualRackInfoList)
                {
                    // Virtual rack entries get no null check for the module itself, unlike slots;
                    // only a null EdsVersion filters a module out.
                    projectEtherNetIpList.AddRange(item.ModuleInfoList.Select(x => x.ProjectEtherNetIp).Where(x => (x.EdsVersion != null)));
                }
            }

            // The result is empty when there are no racks or no module has an EdsVersion.
            return projectEtherNetIpList;
        }
    }
}

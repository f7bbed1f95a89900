/*
 * An EtherNet/IP slave node that also keeps the whole ProjectNode it was built from.
 */
using Obledex.PLC.ProjectFile.V0006;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// ObledexV2的專案檔
    /// </summary>
    public class ProjectNodeInfo_EIP_AsRtu : ProjectNodeInfo_EIP_Slave
    {
        /// <summary>
        /// The base slave wraps the first module of the node's first virtual rack, so projectNode
        /// needs at least one virtual rack here.
        /// </summary>
        public ProjectNodeInfo_EIP_AsRtu(ProjectNode projectNode, System.Guid id, string userDefinedAnnotation)
            : base(projectNode.VirtualRackInfoList.FirstOrDefault().ModuleInfoList.FirstOrDefault(), id, userDefinedAnnotation)
        {
            ProjectNode = projectNode;
            Id = id;
        }

        public ProjectNodeInfo_EIP_AsRtu()
        {
        }

        public ProjectNode ProjectNode { get; set; }


    }
}

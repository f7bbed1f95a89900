/*
 * An EtherNet/IP master node with a free-text annotation, wrapping a ProjectNode that the
 * constructor creates fresh with a new Guid and empty rack lists.
 */
using Obledex.PLC.ProjectFile.V0006;
using System.Xml.Serialization;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// ObledexV2的專案檔
    /// </summary>
    public class ProjectNodeInfo_EIP_Master
    { 
        public ProjectNodeInfo_EIP_Master()
        {
             ProjectNode = new ProjectNode();
        }

        public ProjectNode ProjectNode { get; set; }
       
        public string UserDefinedAnnotation { get; set; }
    }
}

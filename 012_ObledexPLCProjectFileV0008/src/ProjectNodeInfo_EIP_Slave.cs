/*
 * An EtherNet/IP slave that implements IFieldBusNode, so it can sit in ProjectNetworkBase.Nodes;
 * it wraps one ProjectModule together with an id and an annotation.
 */
using Obledex.PLC.ProjectFile.V0006;
using System;
using System.Xml.Serialization;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// ObledexV2的專案檔
    /// </summary>
    public class ProjectNodeInfo_EIP_Slave : IFieldBusNode
    {
        public ProjectNodeInfo_EIP_Slave(ProjectModule projectModule, System.Guid id, string userDefinedAnnotation)
        {
            ProjectModule = projectModule;
            Id = id;
            UserDefinedAnnotation = userDefinedAnnotation;
        }

        /// <summary>
        /// Leaves ProjectModule and the annotation null and Id at its default until they are
        /// assigned.
        /// </summary>
        public ProjectNodeInfo_EIP_Slave()
        {
        }


        public ProjectModule ProjectModule { get; set; }
        public Guid Id { get; set; }
        public string UserDefinedAnnotation { get; set; }
    }
}

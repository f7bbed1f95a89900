/*
 * Describes EtherNet/IP nodes: a scanner (master) that owns a ProjectNode, slaves that each refer
 * to one ProjectModule, and an adapter variant built from a whole node. The device parameters and
 * port addresses used by ProjectEtherNetIp are defined here as well.
 */
using System.Linq;
using System;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    /// <summary>
    /// Project Node - EtherNet/IP - Adapter.
    /// </summary>
    public class ProjectNodeInfo_EIP_AsRtu :ProjectNodeInfo_EIP_Slave
    {
        /// <summary>
        /// The base receives the first module of the node's first virtual rack. The node must
        /// therefore have at least one virtual rack, or a NullReferenceException is thrown before
        /// this body runs; if that rack has no modules, null is passed. Entity racks are not
        /// consulted.
        /// </summary>
        public ProjectNodeInfo_EIP_AsRtu(ProjectNode projectNode, Guid id,
            string userDefinedAnnotation) 
            : base(projectNode.VirtualRackInfoList.FirstOrDefault().ModuleInfoList.FirstOrDefault(), id, userDefinedAnnotation)
        {
            this.ProjectNode = projectNode;
            this.Id = id;
        }
        public ProjectNode ProjectNode { get; set; }

    }

    /// <summary>
    /// Implements IFieldBusNode, so slaves can be stored in ProjectNetworkBase.Nodes next to other
    /// node types.
    /// </summary>
    public class ProjectNodeInfo_EIP_Slave : IFieldBusNode
    {
        public ProjectNodeInfo_EIP_Slave(ProjectModule projectModule, Guid id,
           string userDefinedAnnotation)
        {
            this.ProjectModule = projectModule;
            this.Id = id;
            this.UserDefinedAnnotation = userDefinedAnnotation;
        }
        public ProjectModule ProjectModule { get; set; }
        public Guid Id { get; set; }
        public string UserDefinedAnnotation { get; set; }
    }

    public class ProjectEipDeviceParameter
    {
        public ProjectEipDeviceParameter()
        {
        }
        public string No { get; set; }

        public string Name { get; set; }

        public string SetValue { get; set; }
    }
    /// <summary>
    /// The port address is held as a uint, and both Id and the address can be changed after
    /// construction.
    /// </summary>
    public class ProjectPortEtherNetIp
    {
        public ProjectPortEtherNetIp(int id, uint ipAddress)
        {
            Id = id;
            IpAddress = ipAddress;
        }
        public int Id { get; set; }
        public uint IpAddress { get; set; }
    }

    /// <summary>
    /// Project Node - EtherNet/IP - Scanner(Master).
    /// </summary>
    public class ProjectNodeInfo_EIP_Master
    {
        /// <summary>
        /// A new master always owns a fresh ProjectNode, which gets its own new Guid.
        /// </summary>
        public ProjectNodeInfo_EIP_Master()
        {
            ProjectNode = new ProjectNode();
        }
        public ProjectNode ProjectNode { get; set; }
        public string UserDefinedAnnotation { get; set; }
    }
}

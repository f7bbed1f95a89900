using System;
using System.Linq;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// ProjectNode是EIP A/Rtu的情況
    /// </summary>
    public class ProjectNodeInfo_EIP_AsRtu : ProjectNodeInfo_EIP_Slave
    {
        /// <summary>
        /// 构造子
        /// </summary>
        /// <param name="projectNode">投影節點</param>
        /// <param name="id">Id</param>
        /// <param name="userDefinedAnnotation">使用者定義的格式</param>
        public ProjectNodeInfo_EIP_AsRtu(ProjectNode projectNode, Guid id, string userDefinedAnnotation)
            : base(projectNode.VirtualRackInfoList.FirstOrDefault().ModuleInfoList.FirstOrDefault(), id, userDefinedAnnotation)
        {
            // The base constructor runs first, so it reads the first module of the first virtual
            // rack before ProjectNode is assigned. It throws if projectNode is null or has no
            // virtual rack.
            this.ProjectNode = projectNode;
            // Id is assigned again after the base constructor has already set it from the same
            // argument. The final value is the same either way.
            Id = id;
        }

        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectNodeInfo_EIP_AsRtu()
            : base()
        {
        }

        /// <summary>
        /// 對應的ProjectNode
        /// </summary>
        public ProjectNode ProjectNode { get; set; }
    }
}

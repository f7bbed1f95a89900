using System;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// Protocol 為 EtherNet/IP 時，描述子節點(Slave)的資訊
    /// </summary>
    public class ProjectNodeInfo_EIP_Slave : IFieldBusNode
    {
        /// <summary>
        /// 構造子
        /// </summary>
        /// <param name="projectModule">程式模塊</param>
        /// <param name="id">Id</param>
        /// <param name="userDefinedAnnotation">使用者自訂註解</param>
        public ProjectNodeInfo_EIP_Slave(ProjectModule projectModule, System.Guid id, string userDefinedAnnotation)
        {
            // The module may come from an entity rack slot or from a virtual rack. Null is stored
            // as given, and nothing here checks it.
            this.ProjectModule = projectModule;
            // This Id is the node's identity inside the EIP network. It is separate from the
            // module's ReferenceInt Id.
            this.Id = id;
            // Stored verbatim, including null or an empty string. Its format may be Rack+Slot or a
            // vendor station number counted from 1.
            this.UserDefinedAnnotation = userDefinedAnnotation;
        }

        /// <summary>
        /// 構造子
        /// </summary>
        public ProjectNodeInfo_EIP_Slave()
            : base()
        {
        }

        /// <summary>
        /// 節點的模塊
        /// </summary>
        /// <remarks>
        /// This node can be ExternalEntity or AsPortModule
        /// </remarks>
        public ProjectModule ProjectModule { get; set; }

        /// <summary>
        /// this Id of Slave node of EIP network
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 在畫面上顯示的名字，可根據device不同來指定。
        /// 可能是Rack+Slot的格式，也可能是從1開始的格式(Vendor的EDS file 為Vendor所定義的station number)
        /// </summary>
        public string UserDefinedAnnotation { get; set; }
    }
}

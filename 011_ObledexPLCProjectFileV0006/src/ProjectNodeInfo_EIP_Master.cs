namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// 網路編輯器上存在的EIP Master
    /// </summary>
    public class ProjectNodeInfo_EIP_Master
    {
        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectNodeInfo_EIP_Master()
            : base()
        {
            // Starts with a fresh ProjectNode, so the node gets a newly generated Guid and empty
            // rack lists. That Guid is replaced if a loaded value is assigned later.
            this.ProjectNode = new ProjectNode();
        }

        /// <summary>
        /// ProjectNode
        /// </summary>
        public ProjectNode ProjectNode { get; set; }

        /// <summary>
        /// 使用者定義的Annotation
        /// </summary>
        /// <remarks>
        /// Vendor EDS or standard EDS file has vendor-defined configuration slot name and it could not extend until the slot selection dialog is selected.
        /// At that time, vendor EDS allow user set the annotation.
        /// </remarks>
        public string UserDefinedAnnotation { get; set; }
    }
}

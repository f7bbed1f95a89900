namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// EIP的设备参数(需依EDS档决定)
    /// 需要Json序列化之property不能有Attribute
    /// </summary>
    public class ProjectEipDeviceParameter
    {
        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectEipDeviceParameter()
        {
        }

        /// <summary>
        /// 依EDS档决定的Index
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 依EDS档决定
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 依EDS档决定
        /// </summary>
        public string SetValue { get; set; }
    }
}

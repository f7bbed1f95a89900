namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    ///     <para>ProjectDeviceRangeInformation</para>
    ///     <para>Project Device Range Information</para>
    ///     <para>专案内容：装置范围信息</para>
    /// </summary>
    public class ProjectDeviceRangeInformation
    {
        /// <summary>
        ///     <para>ProjectDeviceRangeInformation</para>
        /// </summary>
        public ProjectDeviceRangeInformation()
        {
        }

        /// <summary>
        ///     <para>Start value</para>
        ///     <para>安装起始地址</para>
        /// </summary>
        public uint StartValue { get; set; }
    }
}

namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    ///     <para>ProjectDeviceRange</para>
    ///     <para>Project Device Range</para>
    ///     专案内容：装置范围
    /// </summary>
    public class ProjectDeviceRange
    {
        /// <summary>
        ///     <para>ProjectDeviceRange</para>
        /// </summary>
        public ProjectDeviceRange()
        {
            // Both ranges start as empty objects rather than null, so Input.StartValue and
            // Output.StartValue can be read or set right after construction, and they begin at 0.
            this.Input = new ProjectDeviceRangeInformation();
            this.Output = new ProjectDeviceRangeInformation();
        }

        /// <summary>
        ///     <para>Input</para>
        ///     <para>Input Start Address</para>
        ///     <para>安装起始地址</para>
        /// </summary>
        public ProjectDeviceRangeInformation Input { get; set; }

        /// <summary>
        ///     <para>Output</para>
        ///     <para>Output Start Address</para>
        ///     <para>装置起始地址</para>
        /// </summary>
        public ProjectDeviceRangeInformation Output { get; set; }
    }
}

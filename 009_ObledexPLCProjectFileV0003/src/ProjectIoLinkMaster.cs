namespace Obledex.PLC.ProjectFile.V0003
{
    using System.Collections.Generic;

    /// <summary>
    ///     <para>ProjectIolinkMaster</para>
    ///     <para>Project Iolink Master</para>
    ///     专案内容：Io链接母体
    /// </summary>
    public class ProjectIoLinkMaster
    {
        /// <summary>
        ///     <para>ProjectIolinkMaster</para>
        /// </summary>
        public ProjectIoLinkMaster() => this.IoLinkDevices = new List<ProjectIoLinkDevice>();

        /// <summary>
        ///     <para>SensorList</para>
        /// </summary>
        public List<ProjectIoLinkDevice> IoLinkDevices { get; set; }
    }
}

namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    ///     <para>Project Device</para>
    ///     <para>Device</para>
    ///     专案内容：装置
    /// </summary>
    public sealed class ProjectDdfDevice
    {
        /// <summary>
        ///     <para>ProjectDevice</para>
        /// </summary>
        public ProjectDdfDevice()
        {
        }
    }
}

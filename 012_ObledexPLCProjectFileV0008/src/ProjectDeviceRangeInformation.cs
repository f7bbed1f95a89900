namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectDeviceRange"/>內的 <see cref="ProjectDeviceRange.Input"/>
    /// </summary>
    public class ProjectDeviceRangeInformation
    {
        public ProjectDeviceRangeInformation()
        {
        }

        /// <summary>
        /// Unsigned, so the lowest possible start is zero.
        /// </summary>
        public uint StartValue { get; set; }
    }
}

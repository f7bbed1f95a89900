/*
 * Pairs an input and an output device range, each of which holds only a start value.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectHardwareConfguration"/>內的 <see cref="ProjectHardwareConfguration.DeviceRange"/>
    /// </summary>
    public class ProjectDeviceRange
    {
        public ProjectDeviceRange()
        {
            // Both halves are created up front, so Input and Output are non-null on a new
            // instance.
            Input = new ProjectDeviceRangeInformation();
            Output = new ProjectDeviceRangeInformation();
        }

        public ProjectDeviceRangeInformation Input { get; set; }
        public ProjectDeviceRangeInformation Output { get; set; }
    }
}

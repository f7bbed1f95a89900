/*
 * Holds a device's distributed clock operating mode as a free-form string.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectDistributedClock
    {
        public string OpMode { get; set; } //default, free run, DC

        public ProjectDistributedClock()
        {
        }
    }
}

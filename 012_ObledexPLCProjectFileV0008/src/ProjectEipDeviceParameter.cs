/*
 * Holds one device parameter as three strings, each null until set.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectEipDeviceParameter
    {
        public ProjectEipDeviceParameter() { }
        public string No { get; set; }
        public string Name { get; set; }
        public string SetValue { get; set; }
    }
}

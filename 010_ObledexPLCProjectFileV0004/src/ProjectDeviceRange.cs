/*
 * Holds the input and output start values of a device's address range. The constructor creates
 * both halves, so Input and Output are non-null until they are replaced.
 */
using System.Diagnostics.CodeAnalysis;

namespace Obledex.PLC.ProjectFile.V0004
{
    public class ProjectDeviceRange
    {
        public ProjectDeviceRange()
        {
            Input = new ProjectDeviceRangeInformation();
            Output = new ProjectDeviceRangeInformation();
        }
        public ProjectDeviceRangeInformation Input { get; set; }
        public ProjectDeviceRangeInformation Output { get; set; }
    }

    public class ProjectDeviceRangeInformation
    {
        public ProjectDeviceRangeInformation()
        {
        }

        public uint StartValue { get; set; }
    }
}

/*
 * Holds one ProjectLogInformation, which the constructor creates so that a new instance starts
 * with it non-null.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public class ProjectAsFFTP01Log
    {
        public ProjectAsFFTP01Log()
        {
            ProjectLogInformations = new ProjectLogInformation();
        }
        public ProjectLogInformation ProjectLogInformations { set; get; }

    }
}

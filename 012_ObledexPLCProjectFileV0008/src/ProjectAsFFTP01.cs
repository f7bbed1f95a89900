/*
 * A function card box that adds server certification settings and log settings to the inherited
 * DDF version, parameter values and certificates.
 */
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 繼承 <see cref="ProjectFunctionCardBox"/>
    /// </summary>
    public class ProjectAsFFTP01 : ProjectFunctionCardBox
    {
        public ProjectAsFFTP01()
        {
            // Both parts start non-null, so callers can fill their lists straight away without
            // creating the containers first.
            ProjectServerCertification = new ProjectServerCertification();
            ProjectLogInformations = new ProjectLogInformation();
        }

        public ProjectServerCertification ProjectServerCertification { get; set; }
        public ProjectLogInformation ProjectLogInformations { get; set; }
    }
}

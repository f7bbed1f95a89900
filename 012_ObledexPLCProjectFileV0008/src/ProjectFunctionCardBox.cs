using System.Collections.Generic;

//DDF_1_1


namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectHardwareConfguration"/>內的 <see cref="ProjectHardwareConfguration.FunctionCardBox"/>
    /// </summary>
    public class ProjectFunctionCardBox
    {
        public ProjectFunctionCardBox()
        {
            DdfParameterValues = new List<ProjectDdfParameterValue>();
            DdfCertificates = new List<ProjectDdfCertificate>();
        }

        /// <summary>
        /// DdfVersion has no default and stays null on a new box. The two lists start empty, so
        /// loading code can append without null checks.
        /// </summary>
        public string DdfVersion { get; set; }
        public List<ProjectDdfParameterValue> DdfParameterValues { get; set; }
        public List<ProjectDdfCertificate> DdfCertificates { get; set; }
    }
}

/*
 * Server certification settings of one function card: a trust list and an optional list of
 * certificate items. Both lists are created empty, so a new instance serializes with two empty
 * lists instead of nulls.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectAsFFTP01"/>內的 <see cref="ProjectAsFFTP01.ProjectServerCertification"/>
    /// </summary>
    public class ProjectServerCertification
    {
        public ProjectServerCertification()
        {
            ProjectTrustList = new List<ProjectCertificationItem>();
            ProjectOptionalList = new List<ProjectCertificationItem>();
        }

        public List<ProjectCertificationItem> ProjectTrustList { get; set; }

        public List<ProjectCertificationItem> ProjectOptionalList { get; set; }
    }
}

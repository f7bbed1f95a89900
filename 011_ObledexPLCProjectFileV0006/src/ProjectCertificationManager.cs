/*
 * Keeps two ProjectCertificationItem lists, trusted and optional; the constructor creates both
 * empty, so items can be added to a new instance without null checks.
 */
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0006
{
    public class ProjectCertificationManager
    {
        public ProjectCertificationManager()
        {
            ProjectTrustList = new List<ProjectCertificationItem>();
            ProjectOptionalList = new List<ProjectCertificationItem>();
        }
        public List<ProjectCertificationItem> ProjectTrustList { set; get; }
        public List<ProjectCertificationItem> ProjectOptionalList { set; get; }
    }
}

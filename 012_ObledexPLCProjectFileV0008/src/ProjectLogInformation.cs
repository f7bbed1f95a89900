/*
 * Log settings of one function card: a list of log tables, created empty so tables can be added
 * straight away.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectAsFFTP01"/>內的 <see cref="ProjectAsFFTP01.ProjectLogInformations"/>
    /// </summary>
    public class ProjectLogInformation
    {
        public ProjectLogInformation()
        {
            ProjectLogTables = new List<ProjectLogTable>();
        }

        public List<ProjectLogTable> ProjectLogTables { get; set; }
    }
}

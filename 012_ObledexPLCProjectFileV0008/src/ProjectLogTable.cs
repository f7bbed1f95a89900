/*
 * A log table with a byte ID that holds the rows of values it logs; the row list starts empty and
 * non-null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectLogInformation"/>內的 <see cref="ProjectLogInformation.ProjectLogTables"/>
    /// </summary>
    public class ProjectLogTable
    {
        public ProjectLogTable()
        {
            ProjectLogRowDatas = new List<ProjectLogRowData>();
        }
        /// <summary>
        /// Nothing in this class keeps table IDs unique.
        /// </summary>
        public byte ID { get; set; }
        public List<ProjectLogRowData> ProjectLogRowDatas { get; set; }
    }
}

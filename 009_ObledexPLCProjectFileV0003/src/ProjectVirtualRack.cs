using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    /// Cabinet / device group
    /// </summary>
    public sealed class ProjectVirtualRack : ProjectRack
    {
        public ProjectVirtualRack()
        {
            // Starts empty so modules can be added to a new cabinet without a null check.
            ModuleInfoList = new List<ProjectModule>();
        }

        /// <summary>
        /// List of module information included in the cabinet/device group
        /// </summary>
        public List<ProjectModule> ModuleInfoList { get; set; }
    }
}

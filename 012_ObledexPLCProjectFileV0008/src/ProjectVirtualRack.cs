/*
 * A rack subtype that holds its modules directly in a list, which starts empty and non-null.
 */
using System.Collections.Generic;

//DDF_1_1


namespace Obledex.PLC.ProjectFile.V0008
{
    public sealed class ProjectVirtualRack : ProjectRack
    {
        public ProjectVirtualRack()
        {
            ModuleInfoList = new List<ProjectModule>();
        }

        public List<ProjectModule> ModuleInfoList { get; set; }
    }
}

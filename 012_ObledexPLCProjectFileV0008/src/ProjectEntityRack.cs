using System.Collections.Generic;

//DDF_1_1

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// Not support 
    /// </summary>
    public sealed class ProjectEntityRack : ProjectRack
    {
        /// <summary>
        /// ProdClass is a computed getter. It is written to JSON as PLC, but any value read back is
        /// ignored.
        /// </summary>
        public ProjectEntityRack()
        {
            SlotInfoList = new List<ProjectSlot>();
        }

        public List<ProjectSlot> SlotInfoList { get; set; }

        /// <summary>
        /// Not support 
        /// </summary>
        public string ProdClass => "PLC";

        /// <summary>
        /// Not support 
        /// </summary>
        public string ProdCode { get; set; }
    }
}

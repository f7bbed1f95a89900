/*
 * Represents a physical rack as a ProjectRack with an ordered list of slots, each of which may
 * hold a module. ProdClass is fixed to "PLC" and has no setter, while ProdCode names the CPU
 * product and can be set freely.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Obledex.PLC.ProjectFile.V0003;

namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectEntityRack:ProjectRack
    {
        public ProjectEntityRack()
        {
            // SlotInfoList starts empty; ProjectNode.GetModuleProject skips any rack whose slot
            // list is empty.
            SlotInfoList = new List<ProjectSlot>();
        }
        public List<ProjectSlot> SlotInfoList
        {
            get;
            set;
        }

        public string ProdClass { get => "PLC"; }
        // add new properties

        #region list of the project properties added on V0004
        /// <summary>
        /// "CPU_MS121_DC_AC_DC_T08I008R000",
        /// "CPU_MH131_DC_DC_DC_T16I000R000_GO",
        /// "CPU_MA361_DC_DC_DC_T00I000R016_RO",
        /// "CPU_MS221_DC_DC_DC_T18I006R000_D1",
        /// "CPU_MH132_DC_DC_DC_T16I012R000",
        /// "CPU_MS321_DC_AC_DC_T08I008R000",
        /// "CPU_MA562_DC_AC_DC_T00I000R032",
        /// "CPU_MS341_DC_DC_DC_T16I006R000",
        /// "CPU_MS521_DC_DC_DC_T06I006R000",
        /// "CPU_MS541_DC_DC_DC_T16I006R000"
        /// </summary>
        public string ProdCode { get; set; }
        #endregion
    }
}

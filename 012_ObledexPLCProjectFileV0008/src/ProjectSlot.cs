/*
 * A rack slot that starts with no module and a SlotIndex of -1; GetModuleProject skips slots whose
 * ModuleInfo is null.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    public sealed class ProjectSlot
    {
        public ProjectSlot()
        {
            ModuleInfo = default(ProjectModule);
            SlotIndex = -1;
        }

        public int? SlotIndex { get; set; }

        public ProjectModule ModuleInfo { get; set; }
    }
}

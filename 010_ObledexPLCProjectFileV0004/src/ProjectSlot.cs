/*
 * Represents one rack slot. A new slot has index -1 and no module; a null ModuleInfo marks the
 * slot as empty, and both module searches skip such slots.
 */
namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectSlot
    {
        public ProjectSlot()
        {
            ModuleInfo = null;
            SlotIndex = -1;
        }

        public int? SlotIndex { get; set; }

        public ProjectModule ModuleInfo { get; set; }

    }
}

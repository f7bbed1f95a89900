/*
 * Holds one group entry: a name, a master flag, and an identification value and offset.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectGroup
    {
        public string GroupName { get; set; }
        public bool IsGroupMaster { get; set; }
        public ushort IdentificationValue { get; set; }
        public ulong IdentificationOffset { get; set; }
    }
}

/*
 * Thirteen project tree node kinds with implicit values 0 to 12, so inserting a member shifts
 * every later value.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ProjectTreeNodeType
    {
        ProjectName,
        Station,
        ProgramingBlock,
        PlcTag,
        HardwareConfiguration,
        NetworkFolder,
        NodeFolder,
        RackFolder,
        GroupFolder,
        Module,
        Connected,
        Disconnected,
        Folder
    }
}

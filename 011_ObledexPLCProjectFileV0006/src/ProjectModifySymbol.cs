/*
 * Change states: NativeNoChange 0, Add 1, Remove 2 and Edit 3.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ProjectModifySymbol
    {
        NativeNoChange,
        Add,
        Remove,
        Edit
    }
}

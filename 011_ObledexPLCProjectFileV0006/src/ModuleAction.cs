/*
 * Module actions: Add 0, Delete 1 and Replace 2.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ModuleAction
    {
        Add = 0,

        Delete,

        Replace
    }
}

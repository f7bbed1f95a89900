/*
 * Edit kinds, with AddOD fixed at 0 and the rest following up to Original 5.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ModifySymbol
    {
        AddOD = 0,
        AddUserDefine,
        AddOriginal,
        Edit,
        Remove,
        Original
    }
}

/*
 * Register kinds D 0 (the default) and M 1.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum RegisterType
    {
        D,
        M
    }
}

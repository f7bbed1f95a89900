/*
 * Port letters A through D plus M, numbered 0 to 4.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum Port
    {
        A,
        B,
        C,
        D,
        M
    }
}

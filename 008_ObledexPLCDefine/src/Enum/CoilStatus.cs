/*
 * FORCEOFF is 0, so it is the default; NONE is 2.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum CoilStatus
    {
        FORCEOFF,
        FORCEON,
        NONE
    }
}

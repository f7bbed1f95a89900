/*
 * Force command values: OFF 0, ON 1, and RELEASE 0xFFFF (65535).
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ForceCommand
    {
        OFF = 0,
        ON = 1,
        RELEASE = 0xFFFF
    }
}

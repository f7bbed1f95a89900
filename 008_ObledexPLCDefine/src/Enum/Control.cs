/*
 * Five actions numbered 0 to 4; Refresh is 0, the default.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum Control { Refresh, Disable, Enable, Hide, Show }
}

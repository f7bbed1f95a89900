/*
 * Port state: OFFLINE 0, ONLINE 1, and two further ONLINE_ variants at 2 and 3.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum LowPortState
    {
        OFFLINE = 0,
        ONLINE = 0x1,
        ONLINE_NOMATCH = 0x2,
        ONLINE_NOCONFIG = 0x3
    }
}

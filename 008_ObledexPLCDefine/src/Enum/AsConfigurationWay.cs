/*
 * NONE is 0, and each other member is a distinct 16-bit code.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum AsConfigurationWay
    {
        NONE = 0,
        ISP = 0x1122,
        EIP = 0x3344,
        SD = 0x5566,
    }
}

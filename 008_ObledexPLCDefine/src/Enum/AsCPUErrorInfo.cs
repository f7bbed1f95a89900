/*
 * Each member is one distinct bit (0x1 to 0x8), so values combine with bitwise OR.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum AsCPUErrorInfo
    {
        SM0 = 0x0001,
        SM8 = 0x0002,
        SM9 = 0x0004,
        SM10 = 0x0008
    }
}

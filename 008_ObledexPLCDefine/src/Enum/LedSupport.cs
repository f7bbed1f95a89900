/*
 * Two-bit mask: MS is bit 0 and NS is bit 1, so MS_Only | NS_Only equals MS_and_NS_Both (3).
 */
namespace Obledex.PLC.Define.Enum
{
    public enum LedSupport
    {
        None = 0,
        MS_Only = 0x1,
        NS_Only = 0x2,
        MS_and_NS_Both = 0x3
    }
}

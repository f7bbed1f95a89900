/*
 * IO-Link role of an item: Master (0) or Device (1).
 */
namespace Obledex.PLC.Define.Enum
{
    public enum IOLinkType
    {
        Master = 0,
        Device = 1
    }
}

/*
 * FAILED is 0, so an unset state reads as FAILED.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum EIPDataExchangeState
    {
        FAILED = 0x00,
        SUCCEED = 0x01,
        DEVICE_NOT_EXIST = 0x02,
        DISABLE = 0x03,
    }
}

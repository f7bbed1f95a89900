/*
 * Input is 0 and Output is 1, so Input is the default.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum DeviceRangeInOut { Input, Output }
}

/*
 * Value types for an error-log entry: NULL as 0, then integers from 8 to 32 bits.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ErrorLogProperty
    {
        NULL = 0,
        Boolean = 1,
        Uint8 = 2,
        Int8 = 3,
        Uint16 = 4,
        Int16 = 5,
        UInt32 = 6,
        Int32 = 7
    }
}

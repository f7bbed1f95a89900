/*
 * Indexes the five parts of an error-log entry, module address (0) to time (4).
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ErrorLogDescription
    {
        ModuleAddress = 0,
        ErrorParamAddress = 1,
        EnterValueProperty = 2,
        ErrorCode = 3,
        ErrorTime = 4
    }
}

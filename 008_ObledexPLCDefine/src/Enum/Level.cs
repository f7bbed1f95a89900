/*
 * Severity ordered by value, from Debug 0 to Error 3, so comparisons rank levels.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum Level
    {
        Debug = 0,
        Info = 1,
        Warn = 2,
        Error = 3
    }
}

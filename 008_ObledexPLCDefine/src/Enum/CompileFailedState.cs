/*
 * Error is 0 and Warning is 1, so Error is the default.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum CompileFailedState
    {
        Error, Warning
    }
}

/*
 * Module status ranked by value: NONE 0, WARNING 1, ERROR 2.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ModuleErrorCode
    {
        NONE = 0,
        WARNING = 1,
        ERROR = 2
    }
}

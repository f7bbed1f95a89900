/*
 * Status codes: DISABLE is 0, RUN 1, STOP 2, UNKNOWN 0xffff.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum OperationStatus
    {
        DISABLE = 0,
        RUN,
        STOP,
        UNKNOWN = 0xffff
    }
}

/*
 * Interface choice with implicit values: RS232 is 0 and Ethernet is 1.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ExternalExecuteInterface
    {
        RS232,
        Ethernet
    }
}

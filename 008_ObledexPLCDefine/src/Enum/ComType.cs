/*
 * Lists the serial line standards a COM connection can use.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ComType
    {
        RS232,
        RS422,
        RS485,
    }
}

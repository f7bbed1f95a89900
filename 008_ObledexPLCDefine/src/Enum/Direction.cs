/*
 * Client is 0 and Server is 1, so Client is the default.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum Direction { Client, Server }
}

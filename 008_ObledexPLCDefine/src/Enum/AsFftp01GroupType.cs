/*
 * Four group kinds, numbered 0 to 3 in declaration order.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum AsFftp01GroupType
    {
        FTP = 0,
        MQTT = 1,
        OPCUA = 2,
        LOG = 3
    }
}

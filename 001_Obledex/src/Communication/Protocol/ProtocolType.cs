/*
 * Protocol choices: four Modbus transport variants plus three further named protocols.
 */
namespace Obledex.Communication.Protocol
{
    public enum ProtocolType
    {
        Modbus_RTU,

        Modbus_ASCII,

        Modbus_TCP,

        Modbus_UDP,

        HCT_Protocol,

        HCTL_Protocol,

        Hmi_Protocol
    }
}

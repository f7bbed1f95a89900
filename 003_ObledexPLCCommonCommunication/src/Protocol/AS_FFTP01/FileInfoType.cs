/*
 * Names three file info kinds, numbered 0, 1 and 2 in order.
 */
namespace Obledex.PLC.Common.Communication.Protocol.AS_FFTP01
{
    public enum FileInfoType
    {
        IOT = 0,
        OPCUA,
        OPCUA_NOW
    }
}

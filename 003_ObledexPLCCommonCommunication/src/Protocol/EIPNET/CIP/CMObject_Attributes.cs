/*
 * Attribute numbers stored as int. No member has 0x0A, so the sequence jumps from
 * ConnectionEntries (9) to CPUUtilization (11).
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.CIP
{
    public enum CMObject_Attributes
    {
        OpenRequests = 0X00000001,
        OpenFormatRejects = 0X00000002,
        OpenResourceRejects = 0X00000003,
        OpenOtherRejects = 0X00000004,
        CloseRequests = 0X00000005,
        CloseFormatRequests = 0X00000006,
        CloseOtherRequests = 0X00000007,
        ConnectionTimeouts = 0X00000008,
        ConnectionEntries = 0X00000009,
        CPUUtilization = 0X0000000B,
        MaxBuffSize = 0X0000000C,
        BuffSizeRemaining = 0X0000000D,
    }
}

/*
 * Byte-sized service codes, listed out of numeric order. ForwardClose (0x4E) is the lowest and
 * Get_Connection_Owner (0x5A) the highest.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.CIP
{
    /// <summary>
    /// 連線管理服務
    /// </summary>
    public enum ConnectionManagerService : byte
    {
        UnconnectedSend = 0X52,
        ForwardOpen = 0X54,
        ForwardClose = 0X4E,
        GetConnection_Data = 0X56,
        Search_Connection_Data = 0X57,
        Ex_ForwardOpen = 0X59,
        Get_Connection_Owner = 0X5A,
    }
}

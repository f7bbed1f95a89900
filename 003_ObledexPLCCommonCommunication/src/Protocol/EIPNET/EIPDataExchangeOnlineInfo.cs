/*
 * Pairs an EIP data exchange state with a 16-bit error code, both settable, as one online status
 * record.
 */
using Obledex.PLC.Define.Enum;
using System;


namespace Obledex.PLC.Common.Communication.Protocol.EIPNET
{
    /// <summary>
    /// EIP Data Exchange在线信息
    /// </summary>
    public sealed class EIPDataExchangeOnlineInfo
    {
        public EIPDataExchangeState EipDataExchangeState { get; set; }
        public UInt16 ErrorCode { get; set; }
    }
}

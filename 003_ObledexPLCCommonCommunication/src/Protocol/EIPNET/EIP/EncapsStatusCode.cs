/*
 * Encapsulation status codes as ushort. Success is zero, so a default-initialised value of this
 * type reads as Success.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.EIP
{
    /// <summary>
    /// 封裝狀態碼
    /// </summary>
    public enum EncapsStatusCode : ushort
    {
        Success                     = 0X0000,
        InvalidCommand              = 0X0001,
        InsufficientResources       = 0X0002,
        PoorlyFormedData            = 0X0003,
        InvalidSessionHandle        = 0X0064,
        InvalidLength               = 0X0065,
        UnsupportedEncapsVersion    = 0X0069,
    }
}

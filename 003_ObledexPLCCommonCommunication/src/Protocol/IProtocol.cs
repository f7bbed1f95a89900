/*
 * Joins ITxEncoder and IRxDecoder and adds a type name and a station number.
 */
namespace Obledex.PLC.Common.Communication.Protocol
{
    public interface IProtocol: ITxEncoder, IRxDecoder
    {
        #region 公共属性

        // 类型
        string Type { get; }

        // 站号
        int StationNumber { get; set; }

        #endregion
    }
}

/*
 * Decode classifies received bytes as a ResultType and returns the decoded bytes and their length
 * through out parameters.
 */
namespace Obledex.PLC.Common.Communication.Protocol
{
    public interface IRxDecoder
    {
        #region 公共方法

        // 解析指定缓冲区指定长度的字节流，返回解析后的字节流及长度
        ResultType Decode(byte[] buffer, int length, out byte[] resultBuffer, out int resultLength);
        
        #endregion
    }
}

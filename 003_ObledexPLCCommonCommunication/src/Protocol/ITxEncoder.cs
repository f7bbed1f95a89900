/*
 * Encodes length bytes of source, starting at offset, into a new destination array and returns its
 * length.
 */
namespace Obledex.PLC.Common.Communication.Protocol
{
    public interface ITxEncoder
    {
        #region 公共方法

        // 解析指定缓冲区指定长度指定偏移地址的字节流，返回实际解析后的字节流长度
        int Encode(byte[] source, int offset, int length, out byte[] destination);
        
        #endregion
    }
}

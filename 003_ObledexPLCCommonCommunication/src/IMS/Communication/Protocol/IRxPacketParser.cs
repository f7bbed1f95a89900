namespace IMS.Communication.Protocol
{
    /// <summary>
    /// Unlike IRxDecoder, this returns RxParseResult, which adds ExceptionData, and it also outputs
    /// an exception code. DataStartIndex and DataReadLength locate the payload.
    /// </summary>
    public interface IRxPacketParser
    {
        #region 公共属性

        /// <summary>
        /// 资料长度
        /// </summary>
        int DataReadLength { get; }

        /// <summary>
        /// 资料起始位置
        /// </summary>
        int DataStartIndex { get; }

        #endregion

        #region 公共方法

        /// <summary>
        /// 解析指定缓冲区指定长度的字节流，返回解析后的字节流及长度
        /// </summary>
        /// <param name="buffer">字节流缓冲区</param>
        /// <param name="length">字节流长度</param>
        /// <param name="resultBuffer">实际数据字节流缓冲区</param>
        /// <param name="resultLength">实际数据字节流长度</param>
        /// <param name="exceptionCode">回应的异常代码</param>
        RxParseResult Decode(byte[] buffer, int length, out byte[] resultBuffer, out int resultLength, out int exceptionCode);
        void Reset();
        #endregion
    }
}

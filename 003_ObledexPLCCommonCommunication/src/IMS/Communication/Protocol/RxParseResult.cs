namespace IMS.Communication.Protocol
{
    /// <summary>
    /// The first four members match ResultType in order and value. ExceptionData, which is 4, has
    /// no counterpart there.
    /// </summary>
    public enum RxParseResult
    {
        /// <summary>
        /// 完整数据
        /// </summary>
        CompleteData,
        /// <summary>
        /// 采样数据
        /// </summary>
        ScopeData,
        /// <summary>
        /// 非完整封包
        /// </summary>
        IncompleteData,
        /// <summary>
        /// 错误封包
        /// </summary>
        ErrorData,
        /// <summary>
        /// 异常数据协定，Slave介面卡回应，Slave已经收到命令，但因为某种原因造成异常错误。
        /// </summary>
        ExceptionData
    }
}

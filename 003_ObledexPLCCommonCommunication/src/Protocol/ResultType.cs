/*
 * Outcome of IRxDecoder.Decode; the zero-valued CompleteData is the default.
 */
namespace Obledex.PLC.Common.Communication.Protocol
{
    public enum ResultType
    {
        CompleteData,   // 完整数据
        ScopeData,      // Scope数据
        IncompleteData, // 非完整封包
        ErrorData,      // 错误封包
    }
}

/*
 * Parameterless void delegate, so handlers receive no operation details or result.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.EIP
{
    public delegate void PostOperationCallback(); // 完成操作后
}

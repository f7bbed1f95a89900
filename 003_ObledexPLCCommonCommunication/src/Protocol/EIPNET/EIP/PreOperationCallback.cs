/*
 * Parameterless void delegate; handlers get no details about the coming operation.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.EIP
{
    public delegate void PreOperationCallback(); // 开始操作前
}

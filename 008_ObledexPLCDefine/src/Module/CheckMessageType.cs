/*
 * Check message kinds, with implicit values 0 and 1.
 */
namespace Obledex.PLC.Define.Module
{
    public enum CheckMessageType
    {
        EipRtu_ConnectedAmountReachedLimit,
        EipRtu_ConnectedWithCanRtu,
    }
}

/*
 * Holds the data-type name "Boolean" as a shared static readonly string.
 */
namespace Obledex.PLC.Define.Protocol.HWCONFIG.IOLink
{
    public static class IoddDescription
    {
        public static readonly string DATA_TYPE_BOOLEAN = "Boolean";
    }
}

/*
 * Simple holder for a name and description string describing an Ethernet/IP error; both properties
 * are freely settable.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET
{
    public sealed class EipErrorInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}

/*
 * Pairs a coil address with the CoilStatus to force it to.
 */
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsForceCoil
    {
        public uint Address { get; set; }

        public CoilStatus Status { get; set; }
    }
}

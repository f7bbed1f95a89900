/*
 * Pairs a coil address with the status to force it to.
 */
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    public sealed class AhForceCoil
    {
        public uint        Address   { get; set; }
        public CoilStatus  Status    { get; set; }
    }
}

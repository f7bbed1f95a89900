/*
 * Byte sizes. Duplicate values make ToString ambiguous; for example, 1 fits both BOOL and SINT.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.CIP
{
    public enum CIPTypeSize : byte
    {
        BOOL = 1,
        SINT = 1,
        INT = 2,
        DINT = 4,
        REAL = 4,
        BITS = 4,
    }
}

/*
 * CIP data type codes. The base type is ushort because STRUCT (0x2A0) does not fit in one byte.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.CIP
{
    public enum CIPType : ushort
    {
        BOOL = 0XC1,
        SINT = 0XC2,
        INT = 0XC3,
        DINT = 0XC4,
        LINT = 0XC5,
        REAL = 0XCA,
        BITS = 0XD3,
        STRUCT = 0X2A0,
    }
}

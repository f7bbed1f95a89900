/*
 * Object class identifiers held in a byte, so every code is at most 0xFF. The codes are sparse,
 * and an unlisted value can still be cast but has no name.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.CIP
{
    public enum ObjectClass : byte
    {
        IDENTITY        = 0x01,
        MSGROUTER       = 0x02,
        ASSEMBLY        = 0x04,
        CONNECTMGR      = 0x06,
        DIP             = 0x08,
        DOP             = 0x09,
        MOTOR           = 0x28,
        CTRL            = 0x29,
        ACDC_DRIVE      = 0x30,
        QOS             = 0x48,
        BASESW          = 0x51,
        PORT            = 0xF4,
        TCPIP           = 0xF5,
        ENETLINK        = 0xF6
    }
}

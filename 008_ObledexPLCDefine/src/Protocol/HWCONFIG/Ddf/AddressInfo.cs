/*
 * Immutable record that pairs a Modbus address with an integer part and a byte-sized decimal part,
 * all fixed at construction.
 */
namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    public sealed class AddressInfo
    {
        public AddressInfo(uint address, uint integer, byte dec)
        {
            ModbusAddress = address;
            Integer = integer;
            Decimal = dec;
        }

        public uint ModbusAddress { get; }
        public uint Integer { get; }
        public byte Decimal { get; }
    }
}

/*
 * Holds two AddressInfo bounds, Min and Max, which are set once in the constructor and read-only
 * afterwards.
 */
namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    public class AddressInterval
    {
        public AddressInterval(AddressInfo min, AddressInfo max)
        {
            Min = min;
            Max = max;
        }

        public AddressInfo Min { get; }
        public AddressInfo Max { get; }
    }
}

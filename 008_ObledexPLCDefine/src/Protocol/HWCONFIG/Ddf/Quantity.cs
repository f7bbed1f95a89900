/*
 * Holds an immutable Min and Max count; RegisterInfo keeps it as ExchangeQuantity, and
 * NotForDataExchange is zero to zero.
 */
namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    public sealed class Quantity
    {
        public static readonly Quantity NotForDataExchange = new Quantity(0, 0);

        public Quantity(uint min, uint max)
        {
            Min = min;
            Max = max;
        }

        public uint Max { get; }
        public uint Min { get; }
       
    }
}

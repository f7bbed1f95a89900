/*
 * Describes one entry of a data-exchange table. It holds the remote StationAddress and RemoteIp,
 * the refresh, timeout and enable settings, and read and write ranges. Each side has a main range
 * with an in or out address, quantity, address and data type, then two more quantity and address
 * pairs with a function code. Reserved word blocks sit between these groups. The constructor sizes
 * every array, so a new item already has fixed-length fields: a 4-byte RemoteIp and reserved
 * blocks of 7, 3, 3 and 16 words.
 */
namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    public sealed class Ah5x0DataExchangeItem
    {
        public Ah5x0DataExchangeItem()
        {
            // Four bytes, one per octet of an IPv4 address.
            RemoteIp   = new byte[4];
            Reserved1  = new ushort[7];
            Reserved2  = new ushort[3];
            Reserved4  = new ushort[3];
            Reserved6  = new ushort[16];
            // MaxDataSize defaults to 100, while every other scalar field starts at zero.
            MaxDataSize = 100;
        }

        public ushort Flag              { get; set; }
        public ushort StationAddress    { get; set; }
        public byte[] RemoteIp          { get; set; }
        public ushort RefreshCycle      { get; set; }
        public ushort Timeout           { get; set; }
        public ushort Enable            { get; set; }
        public ushort Device            { get; set; }
        public ushort MaxDataSize       { get; set; }
        public ushort[] Reserved1       { get; set; }
        public ushort InAddress         { get; set; }
        public ushort ReadQuantity      { get; set; }
        public uint ReadAddress         { get; set; }
        public ushort ReadDataType      { get; set; }
        public ushort[] Reserved2       { get; set; }
        public ushort ReadFunctionCode  { get; set; }
        public ushort ReadQuantity1     { get; set; }
        public uint ReadAddress1        { get; set; }
        public ushort Reserved3         { get; set; }
        public ushort ReadQuantity2     { get; set; }
        public uint ReadAddress2        { get; set; }
        public ushort OutAddress        { get; set; }
        public ushort WriteQuantity     { get; set; }
        public uint WriteAddress        { get; set; }
        public ushort WriteDataType     { get; set; }
        public ushort[] Reserved4       { get; set; }
        public ushort WriteFunctionCode { get; set; }
        public ushort WriteQuantity1    { get; set; }
        public uint WriteAddress1       { get; set; }
        public ushort Reserved5         { get; set; }
        public ushort WriteQuantity2    { get; set; }
        public uint WriteAddress2       { get; set; }
        public ushort[] Reserved6       { get; set; }
    }
}

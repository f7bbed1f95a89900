/*
 * Describes one parameter access addressed by node id, object index and subindex. It carries the
 * data, its base data type, a read/write command and status, and the returned data. The
 * constructor allocates only the 2-byte Reserve, so Data and ReturnData start null.
 */
namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    public sealed class AhEcatParameterDataItem
    {
        public AhEcatParameterDataItem()
        {
            Reserve = new byte[2];
        }

        public uint   NodeId             { get; set; }
        public uint   ObjectIndex        { get; set; }
        public uint   ObjectSubindex     { get; set; }
        public byte[] Data               { get; set; }
        public ushort BaseDataTypes      { get; set; }
        public ushort ReadWriteCommand   { get; set; }
        public ushort ReadWriteStatue    { get; set; }
        public byte[] Reserve            { get; set; }
        public byte[] ReturnData         { get; set; }
    }
}

/*
 * Serializes one DNP3 session entry to and from a 20-byte image. The fields are enable, remote
 * session number, data type and format, remote node number and quantity, local device type and
 * local start address. Four 2-byte fields, a 4-byte node number, two more 2-byte fields and a
 * 4-byte address add up to 20. Pack and Unpack walk the fields in the same order and sizes,
 * applying ReverseBytes on both sides around BinaryWriter and BinaryReader.
 */
using System.IO;
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Common.Communication.Protocol.DNP3
{
    public sealed class Dnp3PackedDataExchangeSession
    ///DNP3封包數據交換會話
    ///用於管理與DNP3設備通信的單個會話連接
    {
        public ushort                 Enable               { get; set; }
        public ushort                 RemoteSessionNumber  { get; set; }
        public ushort                 RemoteDataType       { get; set; }
        public ushort                 RemoteDataFormat     { get; set; }
        public uint                   RemoteNodeNumber     { get; set; }
        public ushort                 RemoteNodeQuantity   { get; set; }
        public ushort                 LocalDeviceType      { get; set; }
        public uint                   LocalStartAddress    { get; set; }

        /// <summary>
        /// A default instance packs to 20 zero bytes. Dnp3PackedDataExchange relies on this to fill
        /// unused connection slots.
        /// </summary>
        public byte[] Pack()
        {
            byte[] packedData = null;

            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    bw.Write(((ushort)Enable).ReverseBytes());
                    bw.Write(((ushort)RemoteSessionNumber).ReverseBytes());
                    bw.Write(((ushort)RemoteDataType).ReverseBytes());
                    bw.Write(((ushort)RemoteDataFormat).ReverseBytes());
                    bw.Write(((uint)RemoteNodeNumber).ReverseBytes());
                    bw.Write(((ushort)RemoteNodeQuantity).ReverseBytes());
                    bw.Write(((ushort)LocalDeviceType).ReverseBytes());
                    bw.Write(((uint)LocalStartAddress).ReverseBytes());

                    packedData = ms.ToArray();
                }
            }

            return packedData;
        }

        /// <summary>
        /// Always returns true when it returns at all. A buffer shorter than 20 bytes makes
        /// BinaryReader throw EndOfStreamException partway, after the earlier fields are already
        /// assigned. Bytes past the first 20 are ignored.
        /// </summary>
        public bool Unpack(byte[] dataArray)
        {
            using (var ms = new MemoryStream(dataArray))
            {
                using (var br = new BinaryReader(ms))
                {
                    Enable                = br.ReadUInt16().ReverseBytes();
                    RemoteSessionNumber   = br.ReadUInt16().ReverseBytes();
                    RemoteDataType        = br.ReadUInt16().ReverseBytes();
                    RemoteDataFormat      = br.ReadUInt16().ReverseBytes();
                    RemoteNodeNumber      = br.ReadUInt32().ReverseBytes();
                    RemoteNodeQuantity    = br.ReadUInt16().ReverseBytes();
                    LocalDeviceType       = br.ReadUInt16().ReverseBytes();
                    LocalStartAddress     = br.ReadUInt32().ReverseBytes();
                }
            }

            return true;
        }
    }
}

using System;
using System.Collections.Generic;

namespace Obledex.Communication.Protocol.EIPNET.EIP
{
    /// <summary>
    /// EtherNet/IP common packet format: item count, then each item as type id, length and data
    /// (little endian).
    /// </summary>
    public class CommonPacket : IPackable, IExpandable
    {
        public class Item
        {
            public UInt16 TypeId { get; set; }
            public byte[] Data { get; set; } = new byte[0];
        }

        public List<Item> Items { get; set; } = new List<Item>();

        public byte[] Pack()
        {
            List<byte> DataList = new List<byte>();
            // BitConverter uses the machine's byte order, which gives the little-endian layout on
            // little-endian hosts.
            DataList.AddRange(BitConverter.GetBytes((UInt16)Items.Count));
            foreach (Item item in Items)
            {
                DataList.AddRange(BitConverter.GetBytes(item.TypeId));
                // Item data must stay under 65536 bytes; the cast keeps only the low 16 bits of a
                // longer length.
                DataList.AddRange(BitConverter.GetBytes((UInt16)item.Data.Length));
                DataList.AddRange(item.Data);
            }
            return DataList.ToArray();
        }

        /// <summary>
        /// Replaces Items entirely. NewOffset points past the last item: one item with 3 data bytes
        /// moves Offset by 2 + 4 + 3 = 9. Input that is too short throws.
        /// </summary>
        public void Expand(byte[] DataArray, int Offset, out int NewOffset)
        {
            Items = new List<Item>();
            int count = BitConverter.ToUInt16(DataArray, Offset); Offset += 2;
            for (int i = 0; i < count; i++)
            {
                Item item = new Item { TypeId = BitConverter.ToUInt16(DataArray, Offset) };
                int length = BitConverter.ToUInt16(DataArray, Offset + 2); Offset += 4;
                item.Data = new byte[length];
                Array.Copy(DataArray, Offset, item.Data, 0, length); Offset += length;
                Items.Add(item);
            }
            NewOffset = Offset;
        }
    }
}

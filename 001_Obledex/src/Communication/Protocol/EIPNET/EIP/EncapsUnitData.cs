/*
 * Converts a record of a 32-bit handle, a 16-bit timeout and a nested CommonPacket to and from
 * bytes. Pack writes the fields in that order, and Expand reads them back in the same order from a
 * given offset, handing back the offset just past the bytes it consumed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Obledex.Communication.Protocol.EIPNET.EIP
{
    public class EncapsUnitData : IPackable, IExpandable
    {
        public UInt32 InterfaceHandle { get; set; }
        public UInt16 Timeout { get; set; }
        public CommonPacket CPF { get; set; }
        public byte[] Pack()
        {
            List<byte> DataList = new List<byte>();
            DataList.AddRange(BitConverter.GetBytes(this.InterfaceHandle));
            DataList.AddRange(BitConverter.GetBytes(this.Timeout));
            // CPF must be set before calling Pack, otherwise this call throws.
            DataList.AddRange(this.CPF.Pack());
            return DataList.ToArray();
        }

        public void Expand(byte[] DataArray, int Offset, out int NewOffset)
        {
            this.InterfaceHandle = BitConverter.ToUInt32(DataArray, Offset); Offset += 4;
            this.Timeout = BitConverter.ToUInt16(DataArray, Offset); Offset += 2;
            // The CommonPacket reads from offset 6 past the start and moves Offset past its own
            // bytes.
            this.CPF = new CommonPacket(); this.CPF.Expand(DataArray, Offset, out Offset);

            NewOffset = Offset;
        }
    }
}

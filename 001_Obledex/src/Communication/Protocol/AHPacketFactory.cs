using System;
using System.IO;

namespace Obledex.Communication.Protocol
{
    /// <summary>
    /// AH packet: slave id, 16-bit function code (high byte first), then the data. Pack builds one
    /// from RequestBlock; Unpack fills ResponseBlock from one.
    /// </summary>
    public class AHPacketFactory
    {
        public class PacketBlock
        {
            public byte SlaveID { get; set; }
            public UInt16 FunctionCode { get; set; }
            public byte[] Data { get; set; } = new byte[0];
        }

        public PacketBlock RequestBlock { get; } = new PacketBlock();

        public PacketBlock ResponseBlock { get; } = new PacketBlock();

        public string LastErrorMsg { get; protected set; } = string.Empty;

        /// <summary>DataLen bytes of DataArray follow the header; without the slave id when hasSlaveId is false.</summary>
        public virtual byte[] Pack(byte[] DataArray = null, int DataLen = 0, bool hasSlaveId = true)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            if (hasSlaveId) writer.Write(RequestBlock.SlaveID);
            // BinaryWriter writes little endian, so the swap puts the high byte first: 0x0103 goes
            // out as 01 03.
            writer.Write(ReverseBytes(RequestBlock.FunctionCode));
            // Only the first DataLen bytes are written; a null array writes none.
            if (DataArray != null) writer.Write(DataArray, 0, DataLen);
            return stream.ToArray();
        }

        public virtual bool Unpack(byte[] DataArray)
        {
            // Three bytes are the least a packet can be: slave id and the two function-code bytes.
            // On failure ResponseBlock keeps its previous values.
            if (DataArray == null || DataArray.Length < 3)
            {
                LastErrorMsg = "AH packet too short";
                return false;
            }
            ResponseBlock.SlaveID = DataArray[0];
            // High byte first, so bytes 01 03 give 0x0103.
            ResponseBlock.FunctionCode = (UInt16)((DataArray[1] << 8) | DataArray[2]);
            ResponseBlock.Data = new byte[DataArray.Length - 3];
            Array.Copy(DataArray, 3, ResponseBlock.Data, 0, ResponseBlock.Data.Length);
            LastErrorMsg = string.Empty;
            return true;
        }

        protected static UInt16 ReverseBytes(UInt16 value)
        {
            return (UInt16)((value >> 8) | (value << 8));
        }
    }

    public class AHExceptionCode
    {
        public string GetExceptionCodeMsg(UInt16 exceptionCode)
        {
            // Four hex digits, so code 10 reads "AH Exception Code: 0x000A".
            return string.Format("AH Exception Code: 0x{0:X4}", exceptionCode);
        }
    }
}

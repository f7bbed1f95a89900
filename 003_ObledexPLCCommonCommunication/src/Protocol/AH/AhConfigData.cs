/*
 * Stores one module's configuration record and converts it to and from a fixed 22-byte buffer. The
 * record holds BID, SID, module id, version, and the input and output device type, start number
 * and word count. Pack and Unpack use the same offsets, both in the machine's native byte order
 * through BitConverter, so a record packed and unpacked on the same machine round-trips. Unpack
 * reports a short buffer through LastErrorMsg, which callers read with GetLastError and reset with
 * ClearLastError.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    public sealed class AhConfigData
    {
        /// <summary>
        /// Record layout: 1 byte each for BID and SID, 2-byte module id, version and input type,
        /// 4-byte input start, 2-byte input count and output type, 4-byte output start, and a
        /// 2-byte output count ending at offset 22.
        /// </summary>
        private static readonly int Func4257BufLen0001 = 22;

        public string LastErrorMsg { get; set; } = string.Empty;
        public byte           BID                   { get; set; }
        public byte           SID                   { get; set; }
        public ushort         ModuleID              { get; set; }
        public ushort         Version               { get; set; }
        public ushort         INDevType             { get; set; }
        public uint           INStartNo             { get; set; }
        public ushort         INWordCount           { get; set; }
        public ushort         OUTDevType            { get; set; }
        public uint           OUTStartNo            { get; set; }
        public ushort         OUTWordCount          { get; set; }

        /// <summary>
        /// Narrows each int by cast without range checks, so a bID of 300 is stored as 44. Version
        /// and LastErrorMsg are left unchanged.
        /// </summary>
        public void SetConfDataParams(int bID, int sID, int moduleID, int inDevType,
            int inStartNo, int inWordCount, int outDevType,
            int outStartNo, int outWordCount)
        {
            BID                = (byte)bID;
            SID                = (byte)sID;
            ModuleID           = (ushort)moduleID;
            INDevType          = (ushort)inDevType;
            INStartNo          = (uint)inStartNo;
            INWordCount        = (ushort)inWordCount;
            OUTDevType         = (ushort)outDevType;
            OUTStartNo         = (uint)outStartNo;
            OUTWordCount       = (ushort)outWordCount;
        }

        public string GetLastError()
        {
            return LastErrorMsg;
        }

        public void ClearLastError()
        {
            LastErrorMsg = string.Empty;
        }

        public byte[] Pack(byte[] data = null, int dataLen = 0)
        {
            byte[] dataArray = new byte[(int)Func4257BufLen0001];
            // Only the first byte of the 2-byte short conversion is copied, which is the id byte
            // itself on a little-endian machine.
            Buffer.BlockCopy(BitConverter.GetBytes((short)this.BID), 0, dataArray, 0, 1);
            Buffer.BlockCopy(BitConverter.GetBytes((short)this.SID), 0, dataArray, 1, 1);
            Buffer.BlockCopy(BitConverter.GetBytes(this.ModuleID), 0, dataArray, 2, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(this.Version), 0, dataArray, 4, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(this.INDevType), 0, dataArray, 6, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(this.INStartNo), 0, dataArray, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(this.INWordCount), 0, dataArray, 12, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(this.OUTDevType), 0, dataArray, 14, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(this.OUTStartNo), 0, dataArray, 16, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(this.OUTWordCount), 0, dataArray, 20, 2);
            return dataArray;
        }

        public bool Unpack(byte[] dataArray)
        {
            // A buffer longer than 22 bytes is accepted and the extra bytes are ignored. A null
            // buffer throws rather than setting the error, and a successful call leaves any
            // earlier error text in place.
            if (dataArray.Length < (int)Func4257BufLen0001)
            {
                LastErrorMsg = "Not enough data in the DataArray for the Unpack";
                return false;
            }
            else
            {
                BID                = dataArray[0];
                SID                = dataArray[1];
                ModuleID           = BitConverter.ToUInt16(dataArray, 2);
                Version            = BitConverter.ToUInt16(dataArray, 4);
                INDevType          = BitConverter.ToUInt16(dataArray, 6);
                INStartNo          = BitConverter.ToUInt32(dataArray, 8);
                INWordCount        = BitConverter.ToUInt16(dataArray, 12);
                OUTDevType         = BitConverter.ToUInt16(dataArray, 14);
                OUTStartNo         = BitConverter.ToUInt32(dataArray, 16);
                OUTWordCount       = BitConverter.ToUInt16(dataArray, 20);
                return true;
            }
        }
    }
}

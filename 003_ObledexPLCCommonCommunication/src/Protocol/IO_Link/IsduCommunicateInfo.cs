/*
 * Builds ISDU request frames for one IO-Link port and parses the master's reply. The constructor
 * chosen fixes the request kind: the one taking a byte count makes a read, and the one taking a
 * byte array makes a write. GetIsduRequest dispatches to the read or write builder, which lays out
 * function ID, byte count, port, request type, index, subindex, any write data and an XOR
 * checksum. SetIsduResult decodes a reply into the one IsduResult object the instance keeps for
 * its whole life.
 */
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;

using System;
using System.IO;
using System.Linq;
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Protocol.IO_Link
{
    public sealed class IsduCommunicateInfo
    {
        /// <summary>
        /// Every request starts with function ID 10; 8 is the length of a read frame, and a write
        /// frame adds its data length to it.
        /// </summary>
        private static readonly int ISDU_REQUEST_FUNCTIONID = 10;
        private static readonly int ISDU_REQUEST_NUMBEROFBYTE = 8;
        private uint _index;
        private uint _subIndex;
        private IsduRequestType _isduRequestType;
        private byte[] _dataArray;

        /// <summary>
        /// Read request; dataByteLength is only stored in DataByteLength and is not used in the
        /// frame built here.
        /// </summary>
        public IsduCommunicateInfo(int bid, int sid, int slaveId, byte portIndex, uint index, uint subIndex, int dataByteLength)
        {
            this.IsduResult = new IsduResult();

            this._isduRequestType = IsduRequestType.E_ISDUREQ_READ;
            this.BID = bid;
            this.SID = sid;
            this.SlaveId = slaveId;
            this.PortIndex = portIndex;
            this._index = index;
            this._subIndex = subIndex;
            this.DataByteLength = dataByteLength;
        }
        /// <summary>
        /// Write request; dataArray must not be null, because the write builder and the length
        /// check read its Length.
        /// </summary>
        public IsduCommunicateInfo(int bid, int sid, int slaveId, byte portIndex, uint index, uint subIndex, byte[] dataArray)
        {
            this.IsduResult = new IsduResult();

            this._isduRequestType = IsduRequestType.E_ISDUREQ_WRITE;
            this.BID = bid;
            this.SID = sid;
            this.SlaveId = slaveId;
            this.PortIndex = portIndex;
            this._index = index;
            this._subIndex = subIndex;
            this._dataArray = dataArray;
        }
        public int BID { get; }
        public int SID { get; }
        public int SlaveId { get; }
        public byte PortIndex { get; }
        public int DataByteLength { get; }
        public IsduResult IsduResult { get; private set; }
        /// <summary>
        /// Checks the built frame against the expected length, 8 bytes for a read or 8 plus the
        /// data length for a write. The error text numbers ports from one, so PortIndex 0 appears
        /// as Port 1.
        /// </summary>
        public MyResult<byte[]> GetIsduRequest()
        {
            byte[] dataArray = null;
            switch (this._isduRequestType)
            {
                case IsduRequestType.E_ISDUREQ_READ:
                dataArray = GetIsduReadRequest();
                if (dataArray.Length != ISDU_REQUEST_NUMBEROFBYTE) return new MyResult<byte[]>() { Result = false, ErrorMessage = $"Port {this.PortIndex + 1}，Isdu read request data array length is wrong." };
                break;

                case IsduRequestType.E_ISDUREQ_WRITE:
                dataArray = GetIsduWriteRequest();
                if (dataArray.Length != (ISDU_REQUEST_NUMBEROFBYTE + this._dataArray.Length)) return new MyResult<byte[]>() { Result = false, ErrorMessage = $"Port {this.PortIndex + 1}，Isdu write request data array length is wrong." };
                break;

                default:
                throw new InvalidOperationException();
            }

            return new MyResult<byte[]>() { Result = true, ReturnValue = dataArray };
        }
        /// <summary>
        /// Reads fields in frame order into the existing IsduResult, so fields this answer type
        /// does not set keep values from an earlier call. A frame shorter than its answer type
        /// needs makes ReadByte throw EndOfStreamException.
        /// </summary>
        public void SetIsduResult(byte[] dataArray)
        {
            // Five bytes of a read reply are not data: function ID, byte count, port, answer and
            // checksum. For example, NumberOfBytes 9 leaves 4 data bytes.
            var tmpTotalDataSize = 5;
            using (MemoryStream ms = new MemoryStream(dataArray))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    this.IsduResult.FunctionId = reader.ReadByte();
                    this.IsduResult.NumberOfBytes = reader.ReadByte();
                    this.IsduResult.PortIndex = reader.ReadByte();
                    this.IsduResult.IsduAnswer = reader.ReadByte().ChangeToEnum<IsduCommunicateStatus>();
                    switch (this.IsduResult.IsduAnswer)
                    {
                        case IsduCommunicateStatus.E_ISDUANS_WRITEPOS:
                        case IsduCommunicateStatus.E_ISDUANS_NOREQ:
                        break;

                        case IsduCommunicateStatus.E_ISDUANS_READNEG:
                        case IsduCommunicateStatus.E_ISDUANS_WRITENEG:
                        this.IsduResult.ErrorCode = reader.ReadByte();
                        this.IsduResult.AdditionalErrorCode = reader.ReadByte();
                        break;

                        case IsduCommunicateStatus.E_ISDUANS_READPOS:
                        // A NumberOfBytes below 5 gives a negative count, for which
                        // BinaryReader.ReadBytes throws ArgumentOutOfRangeException.
                        this.IsduResult.DataArray = reader.ReadBytes(this.IsduResult.NumberOfBytes - tmpTotalDataSize);
                        break;

                        default:
                        throw new InvalidOperationException();
                    }
                    // The checksum is stored as received and is not compared with GetChecksum
                    // here.
                    this.IsduResult.Checksum = reader.ReadByte();
                }
            }
        }
        private byte[] GetIsduReadRequest()
        {
            byte[] packetArray = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write((byte)ISDU_REQUEST_FUNCTIONID);
                    writer.Write((byte)ISDU_REQUEST_NUMBEROFBYTE);
                    writer.Write(this.PortIndex);
                    writer.Write((byte)this._isduRequestType);
                    // Only the low 16 bits of the index are sent, passed through ReverseBytes
                    // first; the subindex below keeps only its low 8 bits.
                    writer.Write(((ushort)this._index).ReverseBytes());
                    writer.Write((byte)this._subIndex);
                    // At this point ms.ToArray() holds every byte written so far, so the checksum
                    // covers the whole frame except itself.
                    writer.Write(GetChecksum(ms.ToArray()));

                    packetArray = ms.ToArray();
                }
            }

            return packetArray;
        }

        private byte[] GetIsduWriteRequest()
        {
            byte[] packetArray = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write((byte)ISDU_REQUEST_FUNCTIONID);
                    // The write frame matches the read frame with the data placed between subindex
                    // and checksum, so its length is 8 plus the data length.
                    writer.Write((byte)(ISDU_REQUEST_NUMBEROFBYTE + this._dataArray.Length));
                    writer.Write(this.PortIndex);
                    writer.Write((byte)this._isduRequestType);
                    writer.Write(((ushort)this._index).ReverseBytes());
                    writer.Write((byte)this._subIndex);
                    writer.Write(this._dataArray);
                    writer.Write(GetChecksum(ms.ToArray()));

                    packetArray = ms.ToArray();
                }
            }

            return packetArray;
        }

        /// <summary>
        /// XORs all bytes together. An empty array gives 0, and bytes 0x0A, 0x08, 0x01 give
        /// 0x0A^0x08 = 0x02, then 0x02^0x01 = 0x03.
        /// </summary>
        private byte GetChecksum(byte[] dataArray)
        {
            byte checksum = 0;
            for (int i = 0; i < dataArray.Count(); i++)
            {
                checksum ^= dataArray[i];
            }

            return checksum;
        }
    }
    public sealed class IsduResult
    {
        public byte FunctionId { get; set; }
        public byte NumberOfBytes { get; set; }
        public byte PortIndex { get; set; }
        public IsduCommunicateStatus IsduAnswer { get; set; }
        public byte[] DataArray { get; set; }
        public byte ErrorCode { get; set; }
        public byte AdditionalErrorCode { get; set; }
        public byte Checksum { get; set; }
    }
}

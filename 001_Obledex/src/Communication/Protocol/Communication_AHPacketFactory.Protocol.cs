/*
 * Wraps the base factory's packet in a forwarding envelope and removes that envelope on receipt.
 * Pack builds the base packet, appends a checksum byte, then prefixes the slave ID, function code
 * 0x4251, a length field, and the bid, sid and sequence fields. Unpack checks the function code,
 * skips those header fields and hands the inner bytes, minus the trailing checksum, to the base
 * Unpack.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Obledex.Communication.Protocol
{
    public class AHForwardPacketFactory : AHPacketFactory
    {
        //HexData
        private UInt16 _funcCode;
        private byte _bid;
        private byte _sid;
        private UInt16 _messageSequenceId;

        /// <summary>
        /// The casts keep only the low bits of each argument, so a bid of 300 is stored as 44.
        /// </summary>
        public AHForwardPacketFactory(int bid, int sid, int messageSequenceId)
        {
            _funcCode = 0x4251;
            _bid = (byte)bid;
            _sid = (byte)sid;
            _messageSequenceId = (UInt16)messageSequenceId;
        }

        public override byte[] Pack(byte[] DataArray = null, int DataLen = 0, bool hasSlaveId = true)
        {
            MemoryStream tmp = new MemoryStream();
            BinaryWriter tmpBinaryWriter = new BinaryWriter(tmp);
            byte[] rawData = base.Pack(DataArray, DataLen);

            byte[] result;
            AppendLRC(rawData, rawData.Length, out result);
            // The length counts the 4 bytes of bid, sid and sequence plus the checksummed packet:
            // a 10-byte base packet becomes 11 bytes, giving 15.
            UInt16 dataLength = (UInt16)(4 + result.Length);

            tmpBinaryWriter.Write(RequestBlock.SlaveID);
            tmpBinaryWriter.Write(ReverseBytes(_funcCode));
            tmpBinaryWriter.Write(ReverseBytes(dataLength));
            tmpBinaryWriter.Write(_bid);
            tmpBinaryWriter.Write(_sid);
            tmpBinaryWriter.Write(_messageSequenceId);
            tmpBinaryWriter.Write(result);

            return tmp.ToArray();
        }

        public override bool Unpack(byte[] DataArray)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(DataArray));
            // Skips the slave ID byte.
            br.ReadByte();

            UInt16 underlyingDataLength;
            if (ReverseBytes(br.ReadUInt16()) != 0x4251)
            {
                // On a mismatch the code is taken from bytes 3–4, where the length field would
                // otherwise be.
                UInt16 exceptionCode = ReverseBytes(BitConverter.ToUInt16(DataArray, 3));
                var errorCode = new AHExceptionCode();
                LastErrorMsg = (errorCode.GetExceptionCodeMsg(exceptionCode));
                return false;
            }

            underlyingDataLength = ReverseBytes(br.ReadUInt16());
            br.ReadByte();
            br.ReadByte();
            br.ReadUInt16();

            // Subtracts the 4 header bytes counted in the length field.
            byte[] data = br.ReadBytes(underlyingDataLength - 4);

            // Drops the trailing checksum byte before the base parses the rest.
            return base.Unpack(data.Take(data.Length - 1).ToArray());
        }

        /// <summary>
        /// Sums the bytes modulo 256, then negates the sum, so the bytes plus the checksum total
        /// zero. For the bytes 01 02 the sum is 3, which gives FD. Returns the new length.
        /// </summary>
        private int AppendLRC(byte[] source, int length, out byte[] destination, int startIndex = 0)
        {
            destination = new byte[length + 1];
            Array.Copy(source, destination, length);
            byte num = 0;

            for (int i = startIndex; i < length; i++)
            {
                num += (byte)(source[i] & 0xff);
            }

            num = (byte)(~num);
            num = (byte)(num + 1);
            num = (byte)(num & 0xFF);
            destination[length++] = num;
            return length;
        }
    }
}

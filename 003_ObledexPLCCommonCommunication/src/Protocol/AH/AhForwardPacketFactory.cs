/*
 * Wraps an inner AH packet for forwarding: Pack adds an LRC byte, then prefixes the slave id, the
 * big-endian function code 0x4251 and length, the bid, the sid and the sequence id. Unpack reads
 * that header back, sets an exception message when the function code differs, and passes the inner
 * bytes without the LRC to the base Unpack.
 */
namespace Obledex.PLC.Common.Communication.Protocol.AH {
    using System.IO;
    using System.Linq;
    using Utility.Extension;

    public class AhForwardPacketFactory : AhPacketFactory {
        private ushort _funcCode;
        private byte _bid;
        private byte _sid;
        private ushort _messageSequenceId;

        public AhForwardPacketFactory(int bid, int sid, int messageSequenceId) {
            _funcCode = 0x4251;
            _bid = (byte) bid;
            _sid = (byte) sid;
            _messageSequenceId = (ushort) messageSequenceId;
        }

        public override byte[] Pack(byte[] dataArray = null, int dataLen = 0) {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            var packet = base.Pack(dataArray, dataLen);
            AppendLRC(packet, packet.Length, out byte[] lrcPacket);

            // The 4 counts the bid and sid bytes plus the two-byte sequence id that come before
            // the inner packet.
            var len = (ushort) (4 + lrcPacket.Length);
            bw.Write(RequestBlock.SlaveId);
            bw.Write(_funcCode.ReverseBytes());
            bw.Write(len.ReverseBytes());
            bw.Write(_bid);
            bw.Write(_sid);
            // Unlike the function code and length, the sequence id is written without
            // ReverseBytes, so it goes out in BinaryWriter's little-endian order.
            bw.Write(_messageSequenceId);
            bw.Write(lrcPacket);

            var result = ms.ToArray();
            return result;
        }

        public override bool Unpack(byte[] dataArray) {
            var ms = new MemoryStream(dataArray);
            var br = new BinaryReader(ms);

            var slaveId = br.ReadByte();
            var funcCode = br.ReadUInt16().ReverseBytes();
            // A different function code marks an exception reply, whose next two bytes hold an
            // exception code that is turned into _lastErrorMsg.
            if (funcCode != _funcCode) {
                var exceptionCode = br.ReadUInt16().ReverseBytes();
                _lastErrorMsg = AhExceptionCode.GetExceptionCodeMsg(exceptionCode);
                return false;
            }

            var len = br.ReadUInt16().ReverseBytes();
            var bid = br.ReadByte();
            var sid = br.ReadByte();
            var msgSeqId = br.ReadUInt16();
            // len - 4 skips the bid, sid and sequence id already read; the last byte of ret is the
            // LRC, which is dropped before base.Unpack.
            var ret = br.ReadBytes(len - 4);
            return base.Unpack(ret.Take(ret.Length - 1).ToArray());
        }

        /// <summary>
        /// Copies source into a buffer one byte longer, stores the two's complement of the byte sum
        /// from startIndex in the last slot, and returns the new length; e.g. bytes 01 02 sum to
        /// 03, ~03 is FC, and adding one gives FD.
        /// </summary>
        private int AppendLRC(byte[] source, int length, out byte[] destination, int startIndex = 0) {
            destination = new byte[length + 1];
            System.Array.Copy(source, destination, length);
            byte lrc = 0;
            for (int i = startIndex; i < length; i++) {
                lrc += (byte) (source[i] & 0xff);
            }

            lrc = (byte) ~lrc;
            lrc++;
            lrc = (byte) (lrc & 0xFF);
            destination[length++] = lrc; //賦值於target array索引值為原陣列+1的位置
            return length;
        }
    }
}

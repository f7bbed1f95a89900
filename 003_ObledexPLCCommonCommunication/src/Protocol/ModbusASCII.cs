using System;
using System.Linq;
using System.Text;
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.Common.Communication.Protocol
{
    /// <summary>
    /// Modbus ASCII framing: ':' + hex digits of unit id, PDU and LRC + CR LF. The LRC is the two's
    /// complement of the byte sum.
    /// </summary>
    public class ModbusASCII : ModbusBase
    {
        /// <summary>
        /// Twice ModbusRTU's 12000, since ASCII sends each byte as two characters.
        /// </summary>
        private const int DATA_LENGTH = 24000;

        public ModbusASCII(byte stationNumber)
        {
            StationNumber = stationNumber;
            DecodeBuffer = new byte[DATA_LENGTH];
        }

        public override string Type => "Modbus ASCII";

        public override int Encode(byte[] source, int offset, int length, out byte[] destination)
        {
            var data = source.Skip(offset).Take(length).ToArray();
            // Negating the byte sum and keeping the low byte gives the LRC. For 01 03 00 00 00 0A
            // the sum is 0x0E and the LRC is 0xF2. The frame then reads ":01030000000AF2\r\n".
            var lrc = (byte)-data.Sum(x => x);
            var text = ":" + BitConverter.ToString(data.Concat(new[] { lrc }).ToArray()).Replace("-", "") + "\r\n";
            destination = Encoding.ASCII.GetBytes(text);
            return destination.Length;
        }

        public override ResultType Decode(byte[] buffer, int length, out byte[] resultBuffer, out int resultLength)
        {
            var text = Encoding.ASCII.GetString(Gather(buffer, length));
            resultBuffer = null;
            resultLength = 0;
            // Text before ':' is skipped. Without CR LF after the colon, nothing is cleared and
            // more data is awaited.
            int start = text.IndexOf(':');
            int end = start < 0 ? -1 : text.IndexOf("\r\n", start, StringComparison.Ordinal);
            if (end < 0)
                return ResultType.IncompleteData;

            // The decode buffer is cleared before the checks, so a frame that fails them is
            // dropped too.
            ClearDecodeBuffer();
            var hex = text.Substring(start + 1, end - start - 1);
            // Four hex digits is the least possible: one byte plus the LRC.
            if (hex.Length < 4 || hex.Length % 2 != 0 || !hex.All(Uri.IsHexDigit))
                return ResultType.ErrorData;
            var data = DataConvert.HexStringToByteArray(hex);
            // All bytes summed together with the LRC come to 0 modulo 256.
            if ((byte)data.Sum(x => x) != 0)
                return ResultType.ErrorData;

            // The LRC is dropped; the unit id stays as the first byte.
            resultLength = data.Length - 1;
            resultBuffer = data.Take(resultLength).ToArray();
            return ResultType.CompleteData;
        }
    }
}

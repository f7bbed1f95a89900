using System.Collections.Generic;
using System.Linq;
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.Common.Communication.Protocol
{
    /// <summary>
    /// Modbus RTU framing: unit id plus PDU, then the CRC16 low byte first. A frame is whole once
    /// the CRC over the gathered bytes checks.
    /// </summary>
    public class ModbusRTU : ModbusBase
    {
        private const int DATA_LENGTH = 12000;
        private readonly bool _checkStationNumber;

        /// <param name="checkStationNumber">Refuse replies from another station.</param>
        public ModbusRTU(byte stationNumber, bool checkStationNumber)
        {
            StationNumber = stationNumber;
            _checkStationNumber = checkStationNumber;
            DecodeBuffer = new byte[DATA_LENGTH];
        }

        public override string Type => "Modbus RTU";

        public override int Encode(byte[] source, int offset, int length, out byte[] destination)
        {
            var frame = source.Skip(offset).Take(length).ToList();
            var crc = DataConvert.CalculateCRCCheckSum(frame);
            // Low byte first: a CRC of 0x1234 goes out as 34 12.
            frame.Add((byte)(crc & 0xFF));
            frame.Add((byte)(crc >> 8));
            destination = frame.ToArray();
            return destination.Length;
        }

        public override ResultType Decode(byte[] buffer, int length, out byte[] resultBuffer, out int resultLength)
        {
            var frame = Gather(buffer, length);
            resultBuffer = null;
            resultLength = 0;
            // Four bytes is the least a frame can be: unit id, function code and the two CRC
            // bytes. Until the CRC over all gathered bytes, its own CRC included, comes to zero,
            // the frame counts as unfinished.
            if (frame.Length < 4 || DataConvert.CalculateCRCCheckSum(new List<byte>(frame)) != 0)
                return ResultType.IncompleteData;

            // Cleared before the station check, so a reply from another station is discarded and
            // not kept for the next call.
            ClearDecodeBuffer();
            if (_checkStationNumber && frame[0] != StationNumber)
                return ResultType.ErrorData;

            // The two CRC bytes are dropped; the unit id stays.
            resultLength = frame.Length - 2;
            resultBuffer = frame.Take(resultLength).ToArray();
            return ResultType.CompleteData;
        }
    }
}

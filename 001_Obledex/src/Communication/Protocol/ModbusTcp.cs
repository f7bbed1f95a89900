using System;
using Obledex.Interface;

namespace Obledex.Communication.Protocol
{
    /// <summary>
    /// Modbus TCP framing: Encode puts the MBAP header (transaction id, protocol 0, length) in
    /// front of station + PDU; Decode gathers bytes until one whole frame is in and returns its
    /// station + PDU.
    /// </summary>
    public class ModbusTcp : ModbusProtocolBase
    {
        private ushort transactionId;

        public ModbusTcp(byte stationNumber)
        {
            this.stationNumber = stationNumber;
            decodeBuffer = new byte[0];
        }

        public override string Type { get { return ProtocolType.Modbus_TCP.ToString(); } }

        public override int Encode(byte[] source, out byte[] destination)
        {
            // A new request starts a new exchange: bytes left from an unanswered one are dropped.
            totalLength = 0;
            transactionId++;
            destination = new byte[6 + source.Length];
            ModbusLib.PutWord(destination, 0, transactionId);
            ModbusLib.PutWord(destination, 4, source.Length);
            Array.Copy(source, 0, destination, 6, source.Length);
            return destination.Length;
        }

        public override ResultType Decode(byte[] buffer, int length, out byte[] resultBuffer, out int resultLength, out int exceptionCode)
        {
            resultBuffer = null;
            resultLength = 0;
            exceptionCode = 0;
            if (decodeBuffer == null || decodeBuffer.Length < totalLength + length)
                Array.Resize(ref decodeBuffer, totalLength + length);
            Array.Copy(buffer, 0, decodeBuffer, totalLength, length);
            totalLength += length;
            if (totalLength < 8) return ResultType.IncompleteData;

            int frameLength = (decodeBuffer[4] << 8) | decodeBuffer[5];
            if (totalLength < 6 + frameLength) return ResultType.IncompleteData;
            if (frameLength < 2)
            {
                totalLength = 0;
                return ResultType.ErrorData;
            }

            resultBuffer = new byte[frameLength];
            Array.Copy(decodeBuffer, 6, resultBuffer, 0, frameLength);
            resultLength = frameLength;
            totalLength -= 6 + frameLength;
            Array.Copy(decodeBuffer, 6 + frameLength, decodeBuffer, 0, totalLength);

            if ((resultBuffer[1] & 0x80) != 0)
            {
                exceptionCode = frameLength > 2 ? resultBuffer[2] : 0;
                return ResultType.ExceptionData;
            }
            return ResultType.CompleteData;
        }
    }
}

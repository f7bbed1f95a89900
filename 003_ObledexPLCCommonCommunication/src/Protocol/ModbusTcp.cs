/*
 * Frames Modbus TCP messages. Encode prepends a six-byte header holding a transaction id, a zero
 * protocol id and the payload length. Decode collects received chunks in the inherited
 * DecodeBuffer until one whole frame is present, then strips that header. Both sides share
 * _transactionId: Encode advances it before each frame and Decode compares the reply against it,
 * so each reply must be decoded before the next request is encoded.
 */
using System;
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Common.Communication.Protocol
{
    public class ModbusTcp : ModbusBase
    {
        /// <summary>
        /// Size of the accumulation buffer; a chunk that would be copied past index 12000 makes
        /// Array.Copy throw.
        /// </summary>
        private const int DATA_LENGTH = 12000;
        private static readonly byte[] PROTOCOL_ID = new byte[2];

        /// <summary>
        /// Big-endian counter, with byte 0 as the high byte; it starts at zero, so the first frame
        /// sent carries id 1.
        /// </summary>
        private readonly byte[] _transactionId = new byte[2];

        public ModbusTcp(byte unitId)
        {
            StationNumber = unitId;
            DecodeBuffer = new byte[DATA_LENGTH];
        }

        public override string Type => "Modbus TCP";

        public override ResultType Decode(byte[] rxBuffer, int length, out byte[] resultBuffer, out int resultLength)
        {
            var isCompleteData = Decode2(rxBuffer, length, out var resultBuffer2, out resultLength);
            if (isCompleteData == ResultType.IncompleteData)
            {
                resultBuffer = resultBuffer2;
                return isCompleteData;
            }

            // Bytes 0 and 1 must equal the id sent by the most recent Encode call, so a late reply
            // to an earlier request is rejected here.
            var isIdCorrect = resultBuffer2[0] == _transactionId[0] && resultBuffer2[1] == _transactionId[1];
            // Transaction ID different
            if (!isIdCorrect)
            {
                resultLength = 0;
                resultBuffer = null;
                Console.WriteLine("Modbus TCP Transaction ID mismatch");
                return ResultType.ErrorData;
            }

            // Drops the six header bytes and keeps unit id plus PDU.
            resultLength = resultBuffer2.Length - 6;
            resultBuffer = new byte[resultLength];
            Array.Copy(resultBuffer2, 6, resultBuffer, 0, resultLength);
            return isCompleteData;
        }

        public override int Encode(byte[] source, int offset, int length, out byte[] destination)
        {
            return InsertHeader(source, length, out destination, offset);
        }

        /// <summary>
        /// Example: a 6-byte source with the current id at 0x00FF gives 12 bytes, starting 0x01
        /// 0x00 0x00 0x00 0x00 0x06 and followed by the source bytes copied from startIndex.
        /// </summary>
        private int InsertHeader(byte[] source, int length, out byte[] destination, int startIndex = 0)
        {
            destination = new byte[length + 6];

            IncreaseTransactionId();
            destination[0] = _transactionId[0]; // X
            destination[1] = _transactionId[1]; // X
            destination[2] = PROTOCOL_ID[0]; // 0x00
            destination[3] = PROTOCOL_ID[1]; // 0x00
            // The big-endian length counts only the copied source bytes, not these six header
            // bytes; any bits above 16 are lost.
            destination[4] = (byte)((length >> 8) & 0xff);
            destination[5] = (byte)(length & 0xff);
            Array.Copy(source, startIndex, destination, 6, length);
            return destination.Length;
        }

        private ResultType Decode2(byte[] rxBuffer, int length, out byte[] resultBuffer, out int resultLength)
        {
            // A null or empty chunk leaves the accumulation untouched and reports incomplete.
            if (rxBuffer == null || rxBuffer.Length == 0)
            {
                resultBuffer = null;
                resultLength = 0;
                return ResultType.IncompleteData;
            }

            if (length > 0)
                DecodeBufferContentLength += length;
            // Data total length
            resultLength = DecodeBufferContentLength;
            // Copy to buffer
            Array.Copy(rxBuffer, 0, DecodeBuffer, DecodeBufferStartIndex, length);
            // To next adress
            DecodeBufferStartIndex += length;

            ResultType isComplete;
            // The accumulation counts as complete once it holds the six header bytes plus the
            // payload length given in the header; the buffer is then reset.
            int frameLength = 6 + ((DecodeBuffer[4] << 8) | DecodeBuffer[5]);
            // Example: a header length of 0x0006 gives frameLength 12; after chunks of 8 and 5
            // bytes resultLength is 13, so the first 12 bytes are returned and both counters reset
            // to zero.
            if (resultLength >= frameLength)
            {
                resultLength = frameLength;
                resultBuffer = new byte[resultLength];
                Array.Copy(DecodeBuffer, resultBuffer, resultLength);
                isComplete = ResultType.CompleteData;
                DecodeBufferContentLength = DecodeBufferStartIndex = 0;
            }
            else
            {
                resultBuffer = null;
                return ResultType.IncompleteData;
            }

            return isComplete;
        }

        /// <summary>
        /// Example: 0x00FF becomes 0x0100, and 0xFFFF wraps to 0x0000.
        /// </summary>
        private void IncreaseTransactionId()
        {
            if (_transactionId[1] == 0xff)
            {
                if (_transactionId[0] == 0xff)
                    _transactionId[0] = 0x00;
                else
                    _transactionId[0]++;
                _transactionId[1] = 0x00;
            }
            else
            {
                _transactionId[1]++;
            }
        }
    }
}

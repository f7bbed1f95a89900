using System;

namespace Obledex.Communication.Protocol
{
    /// <summary>
    /// Builds Modbus request frames (station, function code, fields; no checksum or header, which
    /// the protocol's Encode adds) and parses the decoded replies. Each frame is written from
    /// offset in the result array, leaving room in front for a header. Word data is given and
    /// returned in the host's byte order (BitConverter); on the wire each register is high byte
    /// first.
    /// </summary>
    public static class ModbusLib
    {
        public const byte READ_HOLDING_REGISTERS = 0x03;
        public const byte WRITE_SINGLE_REGISTER = 0x06;
        public const byte WRITE_MULTIPLE_REGISTERS = 0x10;

        /// <summary>Read (dataLength + 1) / 2 registers from hexAddr; dataLength counts bytes.</summary>
        public static int ReadWordsRequest(byte stationNumber, int hexAddr, int dataLength, out byte[] resultByte, int offset = 0)
        {
            resultByte = new byte[offset + 6];
            PutHeader(resultByte, offset, stationNumber, READ_HOLDING_REGISTERS, hexAddr);
            PutWord(resultByte, offset + 4, (dataLength + 1) / 2);
            return resultByte.Length;
        }

        /// <summary>Write the first two bytes of buffer to the register hexAddr.</summary>
        public static int WriteOneWordRequest(byte stationNumber, int hexAddr, byte[] buffer, out byte[] resultByte, int offset = 0)
        {
            resultByte = new byte[offset + 6];
            PutHeader(resultByte, offset, stationNumber, WRITE_SINGLE_REGISTER, hexAddr);
            SwapWords(buffer, 0, resultByte, offset + 4, 2);
            return resultByte.Length;
        }

        /// <summary>Write dataLength bytes of buffer to the registers from hexAddr.</summary>
        public static int WriteWordsRequest(byte stationNumber, int hexAddr, byte[] buffer, int dataLength, out byte[] resultByte, int offset = 0)
        {
            int quantity = (dataLength + 1) / 2;
            resultByte = new byte[offset + 7 + quantity * 2];
            PutHeader(resultByte, offset, stationNumber, WRITE_MULTIPLE_REGISTERS, hexAddr);
            PutWord(resultByte, offset + 4, quantity);
            resultByte[offset + 6] = (byte)(quantity * 2);
            SwapWords(buffer, 0, resultByte, offset + 7, dataLength);
            return resultByte.Length;
        }

        /// <summary>
        /// Parses station, function code, byte count and data. Registers of a 0x03 reply come
        /// back in host byte order; data of other function codes as sent.
        /// </summary>
        public static bool TryReadWordsResponse(byte[] responseBuffer, out byte stationNumber, out byte[] dataByte, out int dataLength, out byte exceptionCode, int offset = 0)
        {
            dataByte = null;
            dataLength = 0;
            if (!TryHead(responseBuffer, offset, 0, out stationNumber, out exceptionCode)) return false;
            int count = responseBuffer[offset + 2];
            if (responseBuffer.Length < offset + 3 + count) return false;
            dataByte = new byte[count];
            if (responseBuffer[offset + 1] == READ_HOLDING_REGISTERS)
                SwapWords(responseBuffer, offset + 3, dataByte, 0, count);
            else
                Array.Copy(responseBuffer, offset + 3, dataByte, 0, count);
            dataLength = count;
            return true;
        }

        /// <summary>Parses the echo of a 0x10 request: start address and register count.</summary>
        public static bool TryWriteWordsResponse(byte[] responseBuffer, out byte stationNumber, out short address, out short dataLength, out byte exceptionCode, int offset = 0)
        {
            return TryEcho(responseBuffer, offset, WRITE_MULTIPLE_REGISTERS, out stationNumber, out address, out dataLength, out exceptionCode);
        }

        /// <summary>Parses the echo of a 0x06 request: address and value written.</summary>
        public static bool TryWriteOneWordResponse(byte[] responseBuffer, out byte stationNumber, out short address, out short data, out byte exceptionCode, int offset = 0)
        {
            return TryEcho(responseBuffer, offset, WRITE_SINGLE_REGISTER, out stationNumber, out address, out data, out exceptionCode);
        }

        private static bool TryEcho(byte[] buffer, int offset, byte functionCode, out byte stationNumber, out short address, out short value, out byte exceptionCode)
        {
            address = value = 0;
            if (!TryHead(buffer, offset, functionCode, out stationNumber, out exceptionCode)) return false;
            if (buffer.Length < offset + 6) return false;
            address = (short)((buffer[offset + 2] << 8) | buffer[offset + 3]);
            value = (short)((buffer[offset + 4] << 8) | buffer[offset + 5]);
            return true;
        }

        /// <summary>
        /// Reads station and function code; an exception reply (function code | 0x80) gives its
        /// exception code and false, as does another function code than the one expected
        /// (0 accepts any).
        /// </summary>
        internal static bool TryHead(byte[] buffer, int offset, byte functionCode, out byte stationNumber, out byte exceptionCode)
        {
            stationNumber = 0;
            exceptionCode = 0;
            if (buffer == null || buffer.Length < offset + 3) return false;
            stationNumber = buffer[offset];
            byte replyCode = buffer[offset + 1];
            if ((replyCode & 0x80) != 0)
            {
                exceptionCode = buffer[offset + 2];
                return false;
            }
            return functionCode == 0 || replyCode == functionCode;
        }

        internal static void PutHeader(byte[] frame, int offset, byte stationNumber, byte functionCode, int hexAddr)
        {
            frame[offset] = stationNumber;
            frame[offset + 1] = functionCode;
            PutWord(frame, offset + 2, hexAddr);
        }

        internal static void PutWord(byte[] frame, int index, int value)
        {
            frame[index] = (byte)(value >> 8);
            frame[index + 1] = (byte)value;
        }

        /// <summary>Copies length bytes swapping each pair; an odd last byte becomes the low byte.</summary>
        internal static void SwapWords(byte[] source, int sourceIndex, byte[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; i++)
            {
                int target = destinationIndex + (i ^ 1);
                if (target < destination.Length && sourceIndex + i < source.Length)
                    destination[target] = source[sourceIndex + i];
            }
        }
    }
}

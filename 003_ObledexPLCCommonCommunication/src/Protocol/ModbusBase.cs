namespace Obledex.PLC.Common.Communication.Protocol
{
    /// <summary>
    /// Base of the Modbus framings (TCP, RTU, ASCII): each wraps and unwraps a unit-id plus PDU
    /// payload, gathering received pieces in DecodeBuffer until a whole frame is there.
    /// </summary>
    public abstract class ModbusBase : IProtocol
    {
        protected byte[] DecodeBuffer;
        protected int DecodeBufferContentLength;
        protected int DecodeBufferStartIndex;

        public abstract string Type { get; }

        public int StationNumber { get; set; }

        public void ClearDecodeBuffer()
        {
            DecodeBufferContentLength = DecodeBufferStartIndex = 0;
        }

        public abstract ResultType Decode(byte[] buffer, int length, out byte[] resultBuffer, out int resultLength);

        public abstract int Encode(byte[] source, int offset, int length, out byte[] destination);

        /// <summary>
        /// Appends the received bytes to DecodeBuffer and returns everything gathered so far.
        /// </summary>
        protected byte[] Gather(byte[] buffer, int length)
        {
            if (buffer != null && length > 0)
            {
                System.Array.Copy(buffer, 0, DecodeBuffer, DecodeBufferStartIndex, length);
                DecodeBufferStartIndex += length;
                DecodeBufferContentLength += length;
            }
            var gathered = new byte[DecodeBufferContentLength];
            System.Array.Copy(DecodeBuffer, gathered, DecodeBufferContentLength);
            return gathered;
        }
    }
}

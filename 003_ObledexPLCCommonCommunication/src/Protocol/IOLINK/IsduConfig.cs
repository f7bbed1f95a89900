/*
 * Record that the ISDU result unpackers fill byte by byte; only Data or the two error codes leave
 * it, as part of a MyResult.
 */
namespace Obledex.PLC.Common.Communication.Protocol.IOLINK
{
    public class IsduConfig
    {
        public byte FunctionId { get; set; }

        public byte NumberOfByte { get; set; }

        public byte PortId { get; set; }

        public byte Answer { get; set; }

        public byte ErrorCode { get; set; }

        public byte AdditionalErrorCode { get; set; }

        public byte[] Data { get; set; }

        public byte Checksum { get; set; }
    }
}

/*
 * Describes one direction of process data: bit length, position and source offset. Two configs are
 * equal when all three values match.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.IOLINK
{
    public sealed class PDConfig
    {
        /// <summary>
        /// Declared as uint, but the packers and unpackers carry it on the wire as a single byte.
        /// </summary>
        public uint BitLength { get; set; }
        public byte Position { get; set; }
        public byte SourceOffset { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is PDConfig compare))
            {
                return false;
            }

            if (BitLength == compare.BitLength &&
                Position == compare.Position &&
                SourceOffset == compare.SourceOffset)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            throw new Exception("Sorry I don't know what GetHashCode should do for this class");
        }
    }
}

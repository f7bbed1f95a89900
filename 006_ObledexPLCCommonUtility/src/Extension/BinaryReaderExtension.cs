/*
 * Reports end of input when the base stream's position equals its length, so the stream must
 * support Length.
 */
using System.IO;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class BinaryReaderExtension
    {
        public static bool EOF(this BinaryReader binaryReader)
        {
            var stream = binaryReader.BaseStream;
            return (stream.Position == stream.Length);
        }
    }
}

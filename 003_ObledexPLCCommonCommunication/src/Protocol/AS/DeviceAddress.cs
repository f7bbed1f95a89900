/*
 * Converts SM and SR indexes to absolute addresses by adding fixed offsets.
 */
using System;
using System.Diagnostics;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public static class DeviceAddress
    {
        public static UInt32 SM(UInt32 n)
        {
            Debug.Assert(n <= 4095);
            // Example: SM(100) returns 16484; the assert runs only in debug builds.
            return n + 16384;
        }

        public static UInt32 SR(UInt32 n)
        {
            Debug.Assert(n <= 2047);
            return n + 49152;
        }
    }
}

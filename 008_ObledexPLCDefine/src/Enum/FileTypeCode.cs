/*
 * Bit flags for description-file types, which combine, e.g. DDF | EIP_EDS = 3.
 */
using System;

namespace Obledex.PLC.Define.Enum
{
    [Flags]
    public enum FileTypeCode
    {
        None = 0,
        DDF = 1 << 0,
        EIP_EDS = 1 << 1,
        ESI = 1 << 2,
        IODD = 1 << 3
    }
}

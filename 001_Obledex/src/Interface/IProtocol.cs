/*
 * Combines encoding and decoding with a type name and a settable station number.
 */
using System;

namespace Obledex.Interface
{
    public interface IProtocol : ITxEncoder, IRxDecoder, IDisposable
    {
        string Type { get; }

        int StationNumber { get; set; }
    }
}

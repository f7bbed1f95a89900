/*
 * Encodes source bytes into an out destination array, returning an int result.
 */
namespace Obledex.Interface
{
    public interface ITxEncoder
    {
        int Encode(byte[] source, out byte[] destination);
    }
}

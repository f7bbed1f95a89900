/*
 * Two severity kinds: Error is 0 and Warn is 1, by declaration order.
 */
namespace Obledex.Data
{
    public enum DetailInfoType
    {
        Error,
        Warn,
    }
}

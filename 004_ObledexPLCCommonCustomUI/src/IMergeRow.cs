/*
 * Contract for objects that expose a read-only IsMergeRow flag.
 */
namespace Obledex.PLC.Common.CustomUI
{
    public interface IMergeRow
    {
        bool IsMergeRow
        {
            get;
        }
    }
}

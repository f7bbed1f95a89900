/*
 * Eight data formats, from BOOL 0 through DoubleFloat 7, numbered by position.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum Format
    {
        BOOL,
        INT16,
        UINT16,
        INT32,
        UINT32,
        Float,
        INT64,
        DoubleFloat
    }
}

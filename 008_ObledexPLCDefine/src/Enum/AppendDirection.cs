/*
 * Left is 1 and Right is 2, so the default value 0 matches neither.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum AppendDirection
    {
        Left = 1, Right = 2
    }
}

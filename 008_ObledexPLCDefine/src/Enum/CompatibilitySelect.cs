/*
 * Three modes; Compatible is 0, the value of any unset field.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum CompatibilitySelect
    {
        Compatible = 0,
        ExactMatch = 1,
        ForceWrite = 2
    }
}

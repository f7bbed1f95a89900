/*
 * Power-on I/O allocation: automatic (0) or one of three manual variants (1 to 3).
 */
namespace Obledex.PLC.Define.Enum
{
    public enum IoAllocationSettingWhenPowerOnMode
    {
        Auto = 0,
        Manual = 1,
        ManualFlags = 2,
        ManualFlagsContainRemote = 3
    }
}

/*
 * LED state codes from 0 to 5, where 0 means unsupported.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum NsLedLightState
    {
        NotSupport = 0,
        Operational = 1,
        Standby = 2,
        MinorFault = 3,
        MajorFault = 4,
        Stop = 5,
    }
}

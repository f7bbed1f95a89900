/*
 * NotSupport is -1, so Stop and Run take implicit values 0 and 1.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum RunLedLightState
    {
        NotSupport = -1,
        Stop,
        Run
    }
}

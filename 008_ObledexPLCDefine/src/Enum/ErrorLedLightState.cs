/*
 * LED error state, with NotSupport at -1, outside the 0/1 pair.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ErrorLedLightState
    {
        NotSupport = -1,
        NoError = 0,
        Error =1
    }
}

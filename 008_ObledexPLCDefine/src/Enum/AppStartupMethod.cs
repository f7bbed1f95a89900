/*
 * Startup modes; Standalone is 0, so it is any unset field's default.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum AppStartupMethod
    {
        Standalone = 0, FromISPSoft = 1
    }
}

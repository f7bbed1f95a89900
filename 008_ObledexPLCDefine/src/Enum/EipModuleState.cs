/*
 * Online flag for EIP modules; Offline is the zero, default value.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum EipModuleState
    {
        Offline = 0,
        Online = 1
    }
}

/*
 * Six views numbered 0 to 5; NONE is 0, the default value.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum DeviceViewType
    {
        NONE, AS, AS_RTU, AH, AH_RTU, IFD8540
    }
}

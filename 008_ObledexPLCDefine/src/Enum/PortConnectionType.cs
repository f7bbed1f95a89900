/*
 * IN is 0 and OUT 1 implicitly; BUS and POINT_TO_POINT skip 2 and take 3 and 4.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum PortConnectionType
    {
        IN,
        OUT,
        BUS = 3,
        POINT_TO_POINT = 4
    }
}

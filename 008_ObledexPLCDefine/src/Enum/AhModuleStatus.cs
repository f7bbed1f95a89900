/*
 * Module status codes; 3 and 4 have no named member.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum AhModuleStatus
    {
        DISABLE = 0, RUN = 1, STOP = 2, STANDBY_RUN = 5, STANDBY_STOP = 6, STANDBY_IDLE = 7
    }
}

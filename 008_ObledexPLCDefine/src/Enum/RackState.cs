/*
 * Rack states with gaps: OFFLINE 0, ONLINE 1, the two mismatch states at 4 and 5, ISCUT 6. Only
 * the mismatch states carry resource-keyed display names.
 */
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum RackState
    {
        OFFLINE = 0,
        ONLINE,
        [Display(Name = "RackState_NoMatch", ResourceType = typeof(UserInterface))]
        ONLINE_NOMATCH = 4,
        [Display(Name = "RackState_NoConfig", ResourceType = typeof(UserInterface))]
        ONLINE_NOCONFIG = 5,
        ISCUT = 6
    }
}

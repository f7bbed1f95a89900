/*
 * Cycle choices carry their own numbers, 500 to 4000, shown as plain digits; 0 matches no member.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum CycleTime
    {
        [Display(Name = "500")]
        CycleTime500 = 500,

        [Display(Name = "1000")]
        CycleTime1000 = 1000,

        [Display(Name = "2000")]
        CycleTime2000 = 2000,

        [Display(Name = "4000")]
        CycleTime4000 = 4000,
    }
}

/*
 * Seven revision-check rules numbered 0 to 6. Only ENone, EEq, ELwEq and EHwEq have display names,
 * so EEqOrG, ELwEqHwEqOrG and EHwEqLwEqOrG show none.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ProjectRevisionNumberCheckType
    {
        [Display(Name = "Do not check")]
        ENone = 0,
        [Display(Name = "Check high word and low word")]
        EEq,
        EEqOrG,
        [Display(Name = "Check low word only")]
        ELwEq,
        ELwEqHwEqOrG,
        [Display(Name = "Check high word only")]
        EHwEq,
        EHwEqLwEqOrG,
    }
}

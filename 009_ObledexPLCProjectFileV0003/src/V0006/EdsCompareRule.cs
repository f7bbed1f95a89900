/*
 * Selects one of three electronic-keying rules, 0 to 2. Display texts are looked up in
 * UserInterface under keys prefixed ElectronicKeying_ rather than under the member names.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum EdsCompareRule
    {
        [Display(Name = "ElectronicKeying_Disable", ResourceType = typeof(UserInterface))]
        DisableKeying,
        [Display(Name = "ElectronicKeying_Compatible", ResourceType = typeof(UserInterface))]
        CompatiableKeying ,
        [Display(Name = "ElectronicKeying_ExactMatch", ResourceType = typeof(UserInterface))]
        ExactMatch ,
    }
}

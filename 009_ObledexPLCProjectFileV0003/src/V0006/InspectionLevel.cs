/*
 * Chooses NoCheck (0, the default) or TypeCompatible (1), with display texts read from
 * UserInterface under each member's own name.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum InspectionLevel
    {
        [Display(Name = nameof(NoCheck), ResourceType = typeof(UserInterface))]
        NoCheck,
        [Display(Name = nameof(TypeCompatible), ResourceType = typeof(UserInterface))]
        TypeCompatible,
    }
}

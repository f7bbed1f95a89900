/*
 * Selects a mode from Inactive 0 through IoLink 3, reading display texts from UserInterface.
 * IoLink's key is the literal IOLink, so it does not follow the member name if the member is
 * renamed.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum OperatingMode
    {
        [Display(Name = nameof(Inactive), ResourceType = typeof(UserInterface))]
        Inactive,
        [Display(Name = nameof(DigitalOutput), ResourceType = typeof(UserInterface))]
        DigitalOutput,
        [Display(Name = nameof(DigitalInput), ResourceType = typeof(UserInterface))]
        DigitalInput,
        [Display(Name = "IOLink", ResourceType = typeof(UserInterface))]
        IoLink,
    }
}

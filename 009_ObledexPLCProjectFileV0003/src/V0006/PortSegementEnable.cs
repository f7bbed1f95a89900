/*
 * Two-state switch with Disable 0 as default and Enable 1, taking display texts from UserInterface
 * keyed by member name.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum PortSegementEnable
    {
        [Display(Name = nameof(Disable), ResourceType = typeof(UserInterface))]
        Disable,
        [Display(Name = nameof(Enable), ResourceType = typeof(UserInterface))]
        Enable,
    }
}

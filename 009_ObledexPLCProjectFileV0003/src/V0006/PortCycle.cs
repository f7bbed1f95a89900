/*
 * Three cycle choices, FreeRun 0, FixedValue 1 and MessageSynchronization 2, each displayed
 * through a UserInterface resource keyed by its nameof member name.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum PortCycle
    {
        [Display(Name = nameof(FreeRun), ResourceType = typeof(UserInterface))]
        FreeRun,
        [Display(Name = nameof(FixedValue), ResourceType = typeof(UserInterface))]
        FixedValue,
        [Display(Name = nameof(MessageSynchronization), ResourceType = typeof(UserInterface))]
        MessageSynchronization,
    }
}

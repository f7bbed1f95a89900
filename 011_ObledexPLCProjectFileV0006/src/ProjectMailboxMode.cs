/*
 * Mailbox modes Cyclic 0 and StateChange 1, the latter displayed with a space as State Change.
 */
using Obledex.PLC.Common.Utility.Extension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ProjectMailboxMode
    {
        [Display(Name = nameof(Cyclic))]
        Cyclic,
        [Display(Name = "State Change")]
        StateChange,
    }
}

/*
 * Picks Disable, BackupRestore or Restore, values 0 to 2. Display texts come from UserInterface
 * under nameof keys, so renaming a member also renames its resource key.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum DataStorage
    {
        [Display(Name = nameof(Disable), ResourceType = typeof(UserInterface))]
        Disable,
        [Display(Name = nameof(BackupRestore), ResourceType = typeof(UserInterface))]
        BackupRestore,
        [Display(Name = nameof(Restore), ResourceType = typeof(UserInterface))]
        Restore
    }
}

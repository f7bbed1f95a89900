/*
 * Builder kinds numbered 0 to 3. HWCONFIG's display name comes from the Localizable resource, and
 * the other three use fixed text.
 */
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum BuilderType
    {
        [Display(ResourceType = typeof(Localizable), Name = nameof(Localizable.BuilderType_HardwareConfiguration))]
        HWCONFIG,
        [Display(Name = "EtherNet/IP")]
        EIP_Builder,
        [Display(Name = "IO-Link")]
        IOLink_Builder,
        [Display(Name = "Backup/Restore")]
        BackupRestore,
    }
}

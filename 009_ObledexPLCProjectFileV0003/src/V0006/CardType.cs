/*
 * Enumerations for project-file settings. Every member except those of ValueType has a Display
 * attribute for its label. TriggerMode looks its labels up in a resource type, and the other
 * enumerations give them as literal text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// Codes 0 to 7 fill a three-bit range. Three entries share the label "Reserved", so only their
    /// numeric values tell them apart.
    /// </summary>
    public enum TransferFormat
    {
        [Display(Name = "Pure data")] PureData = 0,
        [Display(Name = "Zero data length in idle mode")] ZeroDataLengthInIdleMode = 1,
        [Display(Name = "Reserved")] Reserved2 = 2,
        [Display(Name = "Hearbeat")] Hearbeat = 3,
        [Display(Name = "32-Bit Run/ Idle Header")] IdleHeader32BitRun = 4,
        [Display(Name = "Safety")] Safety = 5,
        [Display(Name = "Reserved")] Reserved6 = 6,
        [Display(Name = "Reserved")] Reserved7 = 7,
    }

    /// <summary>
    /// Each member also carries a two-letter keyword made from the initials of its source and
    /// target states, so Pre-Op-&gt;Safe-Op gives PS.
    /// </summary>
    public enum Transition
    {
        [Display(Name = "Init->Pre-Op")]
        [Common.Utility.Extension.EnumExtension.EniGeneratorKeyword("IP")]
        Init2PreOp = 0,
        [Display(Name = "Pre-Op->Safe-Op")]
        [Common.Utility.Extension.EnumExtension.EniGeneratorKeyword("PS")]
        PreOp2SafeOp = 1,
        [Display(Name = "Safe-Op->Op")]
        [Common.Utility.Extension.EnumExtension.EniGeneratorKeyword("SO")]
        SafeOp2Op = 2,
        [Display(Name = "Safe-Op->Pre-Op")]
        [Common.Utility.Extension.EnumExtension.EniGeneratorKeyword("SP")]
        SafeOp2PreOp = 3,
        [Display(Name = "Op->Pre-Op")]
        [Common.Utility.Extension.EnumExtension.EniGeneratorKeyword("OP")]
        Op2PreOp = 4,
        [Display(Name = "Op->Safe-Op")]
        [Common.Utility.Extension.EnumExtension.EniGeneratorKeyword("OS")]
        Op2SafeOp = 5,
    }

    /// <summary>
    /// Values are distinct powers of two, so modes can be OR-ed together: Cyclic | Change is 3. No
    /// member is 0, so default(TriggerMode) matches no name.
    /// </summary>
    public enum TriggerMode
    {
        [Display(ResourceType = typeof(Language.UserInterface), Name = "Cyclic")]
        Cyclic = 1,
        [Display(ResourceType = typeof(Language.UserInterface), Name = "Change")]
        Change = 1 << 1,
        [Display(ResourceType = typeof(Language.UserInterface), Name = "Application")]
        Application = 1 << 2,
    }

    public enum ValueType
    {
        Hex = 0,
        Decimal = 1,
    }
}

/*
 * Module kinds numbered Unknown = 0 through MOTION = 14 in declaration order. For each member but
 * Power, the PrimaryKeyword equals the identifier. For each member but MOTION, the Display name is
 * a key looked up on the UserInterface resource type, and that key equals the PrimaryKeyword.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum DetailModuleType
    {
        [PrimaryKeyword("Unknown")]
        [Display(ResourceType = typeof(UserInterface), Name = "Unknown")]
        Unknown = 0,
        [PrimaryKeyword("CPU")]
        [Display(ResourceType = typeof(UserInterface), Name = "CPU")]
        CPU,
        /// <summary>
        /// The keyword and resource key are "PWR", not the identifier, so searching by keyword
        /// needs "PWR" to find Power.
        /// </summary>
        [PrimaryKeyword("PWR")]
        [Display(ResourceType = typeof(UserInterface), Name = "PWR")]
        Power,
        [PrimaryKeyword("DIO")]
        [Display(ResourceType = typeof(UserInterface), Name = "DIO")]
        DIO,
        [PrimaryKeyword("AIO")]
        [Display(ResourceType = typeof(UserInterface), Name = "AIO")]
        AIO,
        [PrimaryKeyword("NIO")]
        [Display(ResourceType = typeof(UserInterface), Name = "NIO")]
        NIO,
        [PrimaryKeyword("MIO")]
        [Display(ResourceType = typeof(UserInterface), Name = "MIO")]
        MIO,
        [PrimaryKeyword("PIO")]
        [Display(ResourceType = typeof(UserInterface), Name = "PIO")]
        PIO,
        [PrimaryKeyword("COMM_CARD")]
        [Display(ResourceType = typeof(UserInterface), Name = "COMM_CARD")]
        COMM_CARD,
        [PrimaryKeyword("TIO")]
        [Display(ResourceType = typeof(UserInterface), Name = "TIO")]
        TIO,
        [PrimaryKeyword("RIO")]
        [Display(ResourceType = typeof(UserInterface), Name = "RIO")]
        RIO,
        [PrimaryKeyword("EBD")]
        [Display(ResourceType = typeof(UserInterface), Name = "EBD")]
        EBD,
        [PrimaryKeyword("MBD")]
        [Display(ResourceType = typeof(UserInterface), Name = "MBD")]
        MBD,
        [PrimaryKeyword("PMBD")]
        [Display(ResourceType = typeof(UserInterface), Name = "PMBD")]
        PMBD,
        /// <summary>
        /// There is no ResourceType here, so "MOTION" is shown as literal text rather than read
        /// from UserInterface.
        /// </summary>
        [PrimaryKeyword("MOTION")]
        [Display(Name = "MOTION")]
        MOTION
    }
}

/*
 * Enumerates backplane models valued 0 to 14 with no gaps. Each member's display name and
 * PrimaryKeyword are the same model string. The identifier is that string with '-' replaced by
 * '_', because C# identifiers cannot hold a hyphen, so AHBP12M1-5A becomes AHBP12M1_5A. Each
 * member's first GroupKey is "MBD" or "EBD" and its second is a digit string. Members 0 to 10 also
 * carry "5X1" and "5X0", and members 11 to 14 carry "Motion" instead.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// GroupKey appears several times on one member, which compiles only if its attribute type
    /// allows multiple uses. A new member needs its whole tag set, not just a value.
    /// </summary>
    public enum AhBackplane
    {
        //MBD
        [Display(Name = "AHBP12M1-5A")]
        [PrimaryKeyword("AHBP12M1-5A")]
        [GroupKey("MBD")]
        [GroupKey("0")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP12M1_5A = 0,
        [Display(Name = "AHBP08M1-5A")]
        [PrimaryKeyword("AHBP08M1-5A")]
        [GroupKey("MBD")]
        [GroupKey("1")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP08M1_5A = 1,
        [Display(Name = "AHBP06M1-5A")]
        [PrimaryKeyword("AHBP06M1-5A")]
        [GroupKey("MBD")]
        [GroupKey("2")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP06M1_5A = 2,
        [Display(Name = "AHBP04M1-5A")]
        [PrimaryKeyword("AHBP04M1-5A")]
        [GroupKey("MBD")]
        [GroupKey("3")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP04M1_5A = 3,
        /// <summary>
        /// The digit GroupKey does not follow the enum value: this member is 4 but carries "5", and
        /// no member tagged "5X1" carries "4".
        /// </summary>
        [Display(Name = "AHBP08MR1-5A")]
        [PrimaryKeyword("AHBP08MR1-5A")]
        [GroupKey("MBD")]
        [GroupKey("5")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP08MR1_5A = 4,
        [Display(Name = "AHBP06MR1-5A")]
        [PrimaryKeyword("AHBP06MR1-5A")]
        [GroupKey("MBD")]
        [GroupKey("6")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP06MR1_5A = 5,
        [Display(Name = "AHBP04MR1-5A")]
        [PrimaryKeyword("AHBP04MR1-5A")]
        [GroupKey("MBD")]
        [GroupKey("7")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP04MR1_5A = 6,
        //EBD(5000series)
        [Display(Name = "AHBP08E1-5A")]
        [PrimaryKeyword("AHBP08E1-5A")]
        [GroupKey("EBD")]
        [GroupKey("1")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP08E1_5A = 7,
        [Display(Name = "AHBP06E1-5A")]
        [PrimaryKeyword("AHBP06E1-5A")]
        [GroupKey("EBD")]
        [GroupKey("2")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP06E1_5A = 8,
        [Display(Name = "AHBP08ER1-5A")]
        [PrimaryKeyword("AHBP08ER1-5A")]
        [GroupKey("EBD")]
        [GroupKey("5")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP08ER1_5A = 9,
        [Display(Name = "AHBP06ER1-5A")]
        [PrimaryKeyword("AHBP06ER1-5A")]
        [GroupKey("EBD")]
        [GroupKey("6")]
        [GroupKey("5X1")]
        [GroupKey("5X0")]
        AHBP06ER1_5A = 10,
        //MBD(Motion)
        [Display(Name = "AHBP00M2-5A")]
        [PrimaryKeyword("AHBP00M2-5A")]
        [GroupKey("MBD")]
        [GroupKey("3")]
        [GroupKey("Motion")]
        AHBP00M2_5A = 11,
        /// <summary>
        /// Digit keys on members 11 to 14 overlap those above; for example, "3" also tags
        /// AHBP04M1_5A. Only the full tag set tells such members apart.
        /// </summary>
        [Display(Name = "AHBP03M2-5A")]
        [PrimaryKeyword("AHBP03M2-5A")]
        [GroupKey("MBD")]
        [GroupKey("4")]
        [GroupKey("Motion")]
        AHBP03M2_5A = 12,
        [Display(Name = "AHBP05M2-5A")]
        [PrimaryKeyword("AHBP05M2-5A")]
        [GroupKey("MBD")]
        [GroupKey("5")]
        [GroupKey("Motion")]
        AHBP05M2_5A = 13,
        [Display(Name = "AHBP07M2-5A")]
        [PrimaryKeyword("AHBP07M2-5A")]
        [GroupKey("MBD")]
        [GroupKey("6")]
        [GroupKey("Motion")]
        AHBP07M2_5A = 14,
    }
}

/*
 * Lists fifteen backplane models as enum members. Each member carries three attributes: a Display
 * name, a PrimaryKeyword holding the same text, and a ProductCode string that differs for every
 * member. Identifiers cannot contain hyphens, so each member name replaces the hyphens of its
 * display text with underscores.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// Members take implicit values 0 through 14 in declaration order, so inserting or reordering
    /// one changes the number of every member after it. AHBP12M1_5A is 0 and therefore also
    /// default(Backplane).
    /// </summary>
    public enum Backplane
    {
        [Display(Name = "AHBP12M1-5A")]
        [PrimaryKeyword("AHBP12M1-5A")]
        [ProductCode("0x000000012000")]
        AHBP12M1_5A,

        [Display(Name = "AHBP08M1-5A")]
        [PrimaryKeyword("AHBP08M1-5A")]
        [ProductCode("0x000000012001")]
        AHBP08M1_5A,

        [Display(Name = "AHBP06M1-5A")]
        [PrimaryKeyword("AHBP06M1-5A")]
        [ProductCode("0x000000012002")]
        AHBP06M1_5A,

        [Display(Name = "AHBP04M1-5A")]
        [PrimaryKeyword("AHBP04M1-5A")]
        [ProductCode("0x000000012003")]
        AHBP04M1_5A,

        [Display(Name = "AHBP03M2-5A")]
        [PrimaryKeyword("AHBP03M2-5A")]
        [ProductCode("0x000000012004")]
        AHBP03M2_5A,

        [Display(Name = "AHBP05M2-5A")]
        [PrimaryKeyword("AHBP05M2-5A")]
        [ProductCode("0x000000012005")]
        AHBP05M2_5A,

        [Display(Name = "AHBP07M2-5A")]
        [PrimaryKeyword("AHBP07M2-5A")]
        [ProductCode("0x000000012006")]
        AHBP07M2_5A,

        [Display(Name = "AHBP08MR1-5A")]
        [PrimaryKeyword("AHBP08MR1-5A")]
        [ProductCode("0x000000012007")]
        AHBP08MR1_5A,

        [Display(Name = "AHBP06MR1-5A")]
        [PrimaryKeyword("AHBP06MR1-5A")]
        [ProductCode("0x000000012008")]
        AHBP06MR1_5A,

        [Display(Name = "AHBP04MR1-5A")]
        [PrimaryKeyword("AHBP04MR1-5A")]
        [ProductCode("0x000000012009")]
        AHBP04MR1_5A,

        [Display(Name = "AHBP00M2-5A")]
        [PrimaryKeyword("AHBP00M2-5A")]
        [ProductCode("0x000000012010")]
        AHBP00M2_5A,

        /// <summary>
        /// From here the ProductCode strings no longer continue the sequence above, but numeric
        /// values still follow declaration order only: AHBP08E1_5A is 11 and AHBP06ER1_5A is 14.
        /// </summary>
        [Display(Name = "AHBP08E1-5A")]
        [PrimaryKeyword("AHBP08E1-5A")]
        [ProductCode("0x000000013001")]
        AHBP08E1_5A,

        [Display(Name = "AHBP06E1-5A")]
        [PrimaryKeyword("AHBP06E1-5A")]
        [ProductCode("0x000000013002")]
        AHBP06E1_5A,

        [Display(Name = "AHBP08ER1-5A")]
        [PrimaryKeyword("AHBP08ER1-5A")]
        [ProductCode("0x000000013003")]
        AHBP08ER1_5A,

        [Display(Name = "AHBP06ER1-5A")]
        [PrimaryKeyword("AHBP06ER1-5A")]
        [ProductCode("0x000000013004")]
        AHBP06ER1_5A,
    }
}

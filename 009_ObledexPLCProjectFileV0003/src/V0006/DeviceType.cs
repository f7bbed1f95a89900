/*
 * Enumerates the device families a project can name, each with a Display text and one or more
 * PrimaryKeyword strings. Values run implicitly from 0 to 12, resume at 14, then jump to the fixed
 * numbers 1000, 2000, 3000 and 4000. A member's number therefore depends on the nearest explicit
 * value above it.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum DeviceType
    {
        [Display(Name = "Standard Modbus Device")]
        [PrimaryKeyword("Standard Modbus Device")]
        Standard_Modbus,

        [Display(Name = "DVP ES2/EX2/SA2/SX2 Series")]
        [PrimaryKeyword("DVP ES2/EX2/SA2/SX2 Series")]
        DVP_ES2_EX2_SA2_SX2,

        [Display(Name = "DVP EH3/SV2/SE Series")]
        [PrimaryKeyword("DVP EH3/SV2/SE Series")]
        DVP_EH3_SV2_SE,

        /// <summary>
        /// The AH CPU members are numbered by declaration, not by the model number in their display
        /// text: CPU500 is 3, CPU530 is 6, CPU511 is 7, and CPU501, declared much later, is 17.
        /// </summary>
        [Display(Name = "AH500 Series")]
        [PrimaryKeyword("AH500 Series")]
        AH500_Series_CPU500,

        [Display(Name = "AH510 Series")]
        [PrimaryKeyword("AH510 Series")]
        AH500_Series_CPU510,

        [Display(Name = "AH520 Series")]
        [PrimaryKeyword("AH520 Series")]
        AH500_Series_CPU520,

        [Display(Name = "AH530 Series")]
        [PrimaryKeyword("AH530 Series")]
        AH500_Series_CPU530,

        [Display(Name = "AH511 Series")]
        [PrimaryKeyword("AH511 Series")]
        AH500_Series_CPU511,

        [Display(Name = "AH521 Series")]
        [PrimaryKeyword("AH521 Series")]
        AH500_Series_CPU521,

        [Display(Name = "AH531 Series")]
        [PrimaryKeyword("AH531 Series")]
        AH500_Series_CPU531,

        /// <summary>
        /// This member and several below carry extra PrimaryKeyword values after the display text,
        /// giving shorter alternative keywords.
        /// </summary>
        [Display(Name = "AS Series")]
        [PrimaryKeyword("AS Series")]
        [PrimaryKeyword("AS300")]
        [PrimaryKeyword("AS")]
        AS_Series,

        [Display(Name = "AH Motion Series")]
        [PrimaryKeyword("AH Motion Series")]
        AH_Motion,

        [Display(Name = "AH Series")]
        [PrimaryKeyword("AH Series")]
        [PrimaryKeyword("AH500")]
        [PrimaryKeyword("AH")]
        AH_Series,

        /// <summary>
        /// Setting 14 leaves 13 without a member, and the implicit members that follow continue
        /// from it: AH500_Series_CPU560 is 15, running through DVP_SS2_EC38K at 20.
        /// </summary>
        [Display(Name = "AS00SCM")]
        [PrimaryKeyword("AS00SCM")]
        [PrimaryKeyword("AS00SCM")]
        [PrimaryKeyword("AS")]
        AS00SCM = 14,

        [Display(Name = "AH560 Series")]
        [PrimaryKeyword("AH560 Series")]
        AH500_Series_CPU560,

        [Display(Name = "DVP 15MC/50MC Series")]
        [PrimaryKeyword("DVP 15MC/50MC Series")]
        DVP_MC_Series,

        [Display(Name = "AH501 Series")]
        [PrimaryKeyword("AH501 Series")]
        AH500_Series_CPU501,

        [Display(Name = "AS Motion Series")]
        [PrimaryKeyword("AS Motion Series")]
        AS_Motion,

        [Display(Name = "DVP ES3 Series")]
        [PrimaryKeyword("DVP ES3 Series")]
        DVP_ES3_Series,

        [Display(Name = "DVP SS2/EC3-8K Series")]
        [PrimaryKeyword("DVP SS2/EC3-8K Series")]
        DVP_SS2_EC38K,

        /// <summary>
        /// From here on, fixed values sit far above the implicit range, so implicit members added
        /// before this one cannot collide with them unless the run reaches 1000.
        /// </summary>
        [Display(Name = "IFD Series")]
        [PrimaryKeyword("IFD Series")]
        [PrimaryKeyword("IFD")]
        IFD_Series = 1000,

        [Display(Name = "Others")]
        [PrimaryKeyword("Others")]
        Others = 2000,

        [Display(Name = "Empty")]
        [PrimaryKeyword("Empty")]
        Empty = 3000,

        [Display(Name = "Obledex Robot Series")]
        [PrimaryKeyword("Obledex Robot Series")]
        ObledexRobot_General = 4000
    }
}

/*
 * Groups products into coarse series, from None 0 through MCS_MSX 6, each with one PrimaryKeyword.
 * The first five read their display text from UserInterface resources. The two MCS members use
 * literal display names with no resource type.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum RoughProductSeries
    {
        [PrimaryKeyword("None")]
        [Display(Name = nameof(None), ResourceType = typeof(UserInterface))]
        None,

        /// <summary>
        /// The AS, AH and IFD keywords repeat the first PrimaryKeyword text of DeviceType's
        /// AS_Series, AH_Series and IFD_Series.
        /// </summary>
        [PrimaryKeyword("AS Series")]
        [Display(Name = "AsSeries", ResourceType = typeof(UserInterface))]
        AS,

        [PrimaryKeyword("AH Series")]
        [Display(Name = "AhSeries", ResourceType = typeof(UserInterface))]
        AH,

        [PrimaryKeyword("IFD Series")]
        [Display(Name = "IfdSeries", ResourceType = typeof(UserInterface))]
        IFD,

        [PrimaryKeyword("DVP Series")]
        [Display(Name = "DvpSeries", ResourceType = typeof(UserInterface))]
        DVP,

        [PrimaryKeyword("MCS-MK")]
        [Display(Name = "MCS-MK Series")]
        MCS_MK,

        [PrimaryKeyword("MCS-MSX")]
        [Display(Name = "MCS-MSX Series")]
        MCS_MSX
    }
}

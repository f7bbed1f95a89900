/*
 * Simulator targets keyed by a numeric id, each with a plain display name. The five DVP entries
 * inside the new ids region use small ids from 0x50 to 0x54. The AS series sits at 0x3050 to
 * 0x3053, the AH entries at 0xE050 to 0xE052, and Empty is 0xffff. Ids are explicit, so member
 * order does not affect them.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum Simulator
    {
        #region new ids
        [Display(Name = "DVP EH2/SV/Old Series")]
        EH2_SV_OLDSERIES_DVP = 0x50,
        [Display(Name = "DVP EH3/EH3-L/SV2")]
        EH3_EH3L_SV2_DVP = 0x51,
        [Display(Name = "DVP ES2/EX2/SA2/SX2/MC")]
        ES2_EX2_SA2_SX2_MC_DVP = 0x52,
        [Display(Name = "DVP SE")]
        SE_DVP = 0x53,
        [Display(Name = "DVP SS2/EC3-8K")]
        SS2_EC38K_DVP = 0x54,
        #endregion

        /// <summary>
        /// AS300
        /// </summary>
        [Display(Name = "AS300")]
        AS300 = 0x3050,
        /// <summary>
        /// AS200
        /// </summary>
        [Display(Name = "AS200")]
        AS200 = 0x3051,
        /// <summary>
        /// AS500
        /// </summary>
        [Display(Name = "AS500")]
        AS500 = 0x3052,
        /// <summary>
        /// AS100
        /// </summary>
        [Display(Name = "AS100")]
        AS100 = 0x3053,
        /// <summary>
        /// AH500
        /// </summary>
        [Display(Name = "AH5x0")]
        AH5x0 = 0xE050,
        [Display(Name = "AH5x1")]
        AH5x1 = 0xE051,

        [Display(Name = "AH10EMC")]
        AH10EMC = 0xE052,
        /// <summary>
        /// 空
        /// </summary>
        [Display(Name = "Empty")]
        Empty = 0xffff
    }
}

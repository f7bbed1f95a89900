/*
 * Pairs each supported EDS device model with two attribute strings: a 12-character hexadecimal
 * PrimaryKeyword and a Display name. Integer values run without gaps from 0 to 60, and every key
 * is distinct, so a key, a value or a member picks exactly one model. Keys fall into blocks by
 * their first eight characters (031F0000, 031F000C, 031F000E). Within a block, declaration order
 * does not follow key order.
 */
using System.ComponentModel.DataAnnotations;
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// Values are set explicitly, so moving declarations leaves them unchanged, and a new model
    /// appended as 61 keeps every existing value stable.
    /// </summary>
    public enum EdsModule
    {
        /// <summary>
        /// General_Device is the zero value, so default(EdsModule) and any uninitialized field read
        /// as this member. Its key is the only one in the 031F0000 block.
        /// </summary>
        [PrimaryKeyword("031F00000001")]
        [Display(Name = "General Device")]
        General_Device = 0,

        /// <summary>
        /// Identifiers turn the hyphens and slashes of the Display text into underscores, so
        /// "CMM-EIP01/02" is CMM_EIP01_02. Enum.Parse on the Display text would therefore fail, and
        /// lookups by shown name must go through the attribute.
        /// </summary>
        [PrimaryKeyword("031F000C0104")]
        [Display(Name = "CMM-EIP01/02")]
        CMM_EIP01_02 = 1,

        [PrimaryKeyword("031F000C0204")]
        [Display(Name = "CMC-EIP01")]
        CMC_EIP01 = 2,

        [PrimaryKeyword("031F000C4000")]
        [Display(Name = "AH10EN-5A")]
        AH10EN_5A = 3,

        [PrimaryKeyword("031F000C4001")]
        [Display(Name = "AHRTU-ETHN-5A")]
        AHRTU_ETHN_5A = 4,

        /// <summary>
        /// Here the Display name also carries the suffix "(AS-FEN02)", which the identifier drops,
        /// so ToString() yields AS00SCM_RTU rather than the shown text.
        /// </summary>
        [PrimaryKeyword("031F000C4101")]
        [Display(Name = "AS00SCM-RTU(AS-FEN02)")]
        AS00SCM_RTU = 5,

        [PrimaryKeyword("031F000C4109")]
        [Display(Name = "DVS-103I02C-DLR")]
        DVS_103I02C_DLR = 6,

        [PrimaryKeyword("031F000C4303")]
        [Display(Name = "DTME08/04")]
        DTME08_04 = 7,

        /// <summary>
        /// The Display name likewise appends "(CMM-EIP01/02)" after VFD-MH300, the same text that
        /// is the whole Display name of member 1.
        /// </summary>
        [PrimaryKeyword("031F000C4500")]
        [Display(Name = "VFD-MH300 (CMM-EIP01/02)")]
        VFD_MH300 = 8,

        [PrimaryKeyword("031F000C4600")]
        [Display(Name = "IFD9506")]
        IFD9506 = 9,

        /// <summary>
        /// AH04AD_5A closes the 031F000C block of values 1 to 10. From value 11 on, every key
        /// starts with 031F000E.
        /// </summary>
        [PrimaryKeyword("031F000C5050")]
        [Display(Name = "AH04AD-5A")]
        AH04AD_5A = 10,

        [PrimaryKeyword("031F000E0100")]
        [Display(Name = "AHCPU501-EN")]
        AHCPU501_EN = 11,

        [PrimaryKeyword("031F000E0101")]
        [Display(Name = "AHCPU511-EN")]
        AHCPU511_EN = 12,

        [PrimaryKeyword("031F000E0102")]
        [Display(Name = "AHCPU521-EN")]
        AHCPU521_EN = 13,

        [PrimaryKeyword("031F000E0103")]
        [Display(Name = "AHCPU531-EN")]
        AHCPU531_EN = 14,

        [PrimaryKeyword("031F000E0104")]
        [Display(Name = "AHCPU560-EN2")]
        AHCPU560_EN2 = 15,

        [PrimaryKeyword("031F000E0200")]
        [Display(Name = "AS332T")]
        AS332T = 16,

        [PrimaryKeyword("031F000E0201")]
        [Display(Name = "AS332P")]
        AS332P = 17,

        [PrimaryKeyword("031F000E0202")]
        [Display(Name = "AS324MT")]
        AS324MT = 18,

        [PrimaryKeyword("031F000E0203")]
        [Display(Name = "AS320T")]
        AS320T = 19,

        [PrimaryKeyword("031F000E0204")]
        [Display(Name = "AS320P")]
        AS320P = 20,

        [PrimaryKeyword("031F000E0205")]
        [Display(Name = "AS300N")]
        AS300N = 21,

        [PrimaryKeyword("031F000E0210")]
        [Display(Name = "AS228T")]
        AS228T = 22,

        [PrimaryKeyword("031F000E0211")]
        [Display(Name = "AS228P")]
        AS228P = 23,

        [PrimaryKeyword("031F000E0212")]
        [Display(Name = "AS228R")]
        AS228R = 24,

        [PrimaryKeyword("031F000E0213")]
        [Display(Name = "AS218TX")]
        AS218TX = 25,

        [PrimaryKeyword("031F000E0214")]
        [Display(Name = "AS218PX")]
        AS218PX = 26,

        [PrimaryKeyword("031F000E0215")]
        [Display(Name = "AS218RX")]
        AS218RX = 27,

        /// <summary>
        /// AS128PX and AS128RX (28, 29) take keys 024A and 024B, after the 0240 to 0249 run
        /// declared next as values 30 to 39, so value order and key order disagree here.
        /// </summary>
        [PrimaryKeyword("031F000E024A")]
        [Display(Name = "AS128PX")]
        AS128PX = 28,

        [PrimaryKeyword("031F000E024B")]
        [Display(Name = "AS128RX")]
        AS128RX = 29,

        [PrimaryKeyword("031F000E0240")]
        [Display(Name = "AS132T")]
        AS132T = 30,

        [PrimaryKeyword("031F000E0241")]
        [Display(Name = "AS132P")]
        AS132P = 31,

        [PrimaryKeyword("031F000E0242")]
        [Display(Name = "AS132R")]
        AS132R = 32,

        [PrimaryKeyword("031F000E0243")]
        [Display(Name = "AS148T")]
        AS148T = 33,

        [PrimaryKeyword("031F000E0244")]
        [Display(Name = "AS148P")]
        AS148P = 34,

        /// <summary>
        /// AS148R follows AS148P in the T, P, R order of the 0240 block, so its key is the next one.
        /// </summary>
        [PrimaryKeyword("031F000E0245")]
        [Display(Name = "AS148R")]
        AS148R = 35,

        [PrimaryKeyword("031F000E0246")]
        [Display(Name = "AS164T")]
        AS164T = 36,

        [PrimaryKeyword("031F000E0247")]
        [Display(Name = "AS164P")]
        AS164P = 37,

        [PrimaryKeyword("031F000E0248")]
        [Display(Name = "AS164R")]
        AS164R = 38,

        [PrimaryKeyword("031F000E0249")]
        [Display(Name = "AS128TX")]
        AS128TX = 39,

        /// <summary>
        /// Its key 0230 sits between the 0210 and 0240 runs yet is declared after both, at value
        /// 40.
        /// </summary>
        [PrimaryKeyword("031F000E0230")]
        [Display(Name = "ASCPU(AS-FEN02)")]
        ASCPU_AS_FEN02 = 40,

        [PrimaryKeyword("031F000E0300")]
        [Display(Name = "DVP20ES2-E")]
        DVP20ES2_E = 41,

        [PrimaryKeyword("031F000E0301")]
        [Display(Name = "DVP40ES2-E")]
        DVP40ES2_E = 42,

        [PrimaryKeyword("031F000E0302")]
        [Display(Name = "DVP60ES2-E")]
        DVP60ES2_E = 43,

        [PrimaryKeyword("031F000E0303")]
        [Display(Name = "DVP32ES2-E")]
        DVP32ES2_E = 44,

        [PrimaryKeyword("031F000E0304")]
        [Display(Name = "DVP26SE")]
        DVP26SE = 45,

        [PrimaryKeyword("031F000E0E00")]
        [Display(Name = "CDA-J")]
        CDA_J = 46,

        /// <summary>
        /// The keys 0F00 to 0F12 carry series names in their Display text, and they skip from 0F03
        /// to 0F12.
        /// </summary>
        [PrimaryKeyword("031F000E0F00")]
        [Display(Name = "AS300 Series")]
        AS300_Series = 47,

        [PrimaryKeyword("031F000E0F01")]
        [Display(Name = "AS200 Series")]
        AS200_Series = 48,

        [PrimaryKeyword("031F000E0F02")]
        [Display(Name = "DVP ES2-E Series")]
        DVP_ES2_E_Series = 49,

        [PrimaryKeyword("031F000E0F03")]
        [Display(Name = "DVP-ES3")]
        DVP_ES3 = 50,

        [PrimaryKeyword("031F000E0F12")]
        [Display(Name = "MH/MP")]
        MH_MP = 51,

        [PrimaryKeyword("031F000E3100")]
        [Display(Name = "DVP15MC11T")]
        DVP15MC11T = 52,

        [PrimaryKeyword("031F000E3101")]
        [Display(Name = "DVP15MC11T-06")]
        DVP15MC11T_06 = 53,

        [PrimaryKeyword("031F000E3102")]
        [Display(Name = "DVP50MC11T")]
        DVP50MC11T = 54,

        [PrimaryKeyword("031F000E3103")]
        [Display(Name = "DVP50MC11T-06")]
        DVP50MC11T_06 = 55,

        [PrimaryKeyword("031F000E3200")]
        [Display(Name = "AH10EMC-5A")]
        AH10EMC_5A = 56,

        [PrimaryKeyword("031F000E3201")]
        [Display(Name = "AH08EMC-5A")]
        AH08EMC_5A = 57,

        [PrimaryKeyword("031F000E3202")]
        [Display(Name = "AH20EMC-5A")]
        AH20EMC_5A = 58,

        /// <summary>
        /// AS524C_B and AS516E_B share the 33xx key run, numbered 3300 and 3301 in declaration
        /// order.
        /// </summary>
        [PrimaryKeyword("031F000E3300")]
        [Display(Name = "AS524C-B")]
        AS524C_B = 59,

        [PrimaryKeyword("031F000E3301")]
        [Display(Name = "AS516E-B")]
        AS516E_B = 60
    }
}

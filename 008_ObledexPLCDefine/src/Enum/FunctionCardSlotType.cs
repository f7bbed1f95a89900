/*
 * Lists the function cards that fit a slot. Each card has a model keyword, equal Display text and
 * a ProductCode hex string.
 */
using System.ComponentModel.DataAnnotations;
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// Each card's value is 0x02000000 plus its ProductCode, e.g. AS_F232: 33554432 + 0x0101 (257)
    /// = 33554689.
    /// </summary>
    public enum FunctionCardSlotType
    {
        /// <summary>
        /// None breaks that pattern: value 0 with ProductCode "0x0000" and no keyword.
        /// </summary>
        [ProductCode("0x0000")]
        None = 0,
        [PrimaryKeyword("AS-F232")]
        [Display(Name = "AS-F232")]
        [ProductCode("0x0101")]
        AS_F232 = 33554689,

        [PrimaryKeyword("AS-F422")]
        [Display(Name = "AS-F422")]
        [ProductCode("0x0102")]
        AS_F422 = 33554690,

        [PrimaryKeyword("AS-F485")]
        [Display(Name = "AS-F485")]
        [ProductCode("0x0103")]
        AS_F485 = 33554691,

        [PrimaryKeyword("AS-F2AD")]
        [Display(Name = "AS-F2AD")]
        [ProductCode("0x0104")]
        AS_F2AD = 33554692,

        [PrimaryKeyword("AS-F2DA")]
        [Display(Name = "AS-F2DA")]
        [ProductCode("0x0105")]
        AS_F2DA = 33554693,

        [PrimaryKeyword("AS-FCOPM")]
        [Display(Name = "AS-FCOPM")]
        [ProductCode("0x0106")]
        AS_FCOPM = 33554694,

        [PrimaryKeyword("AS-FEN02")]
        [Display(Name = "AS-FEN02")]
        [ProductCode("0x0107")]
        AS_FEN02 = 33554695,

        [PrimaryKeyword("AS-FPFN02")]
        [Display(Name = "AS-FPFN02")]
        [ProductCode("0x0108")]
        AS_FPFN02 = 33554696,

        [PrimaryKeyword("AS-FOPC02")]
        [Display(Name = "AS-FOPC02")]
        [ProductCode("0x0109")]
        AS_FOPC02 = 33554697,

        [PrimaryKeyword("AS-FFTP01")]
        [Display(Name = "AS-FFTP01")]
        [ProductCode("0x010A")]
        AS_FFTP01 = 33554698,

        /// <summary>
        /// AS_FECAT closes the run at 0x010B, giving 33554432 + 267 = 33554699.
        /// </summary>
        [PrimaryKeyword("AS-FECAT")]
        [Display(Name = "AS-FECAT")]
        [ProductCode("0x010B")]
        AS_FECAT = 33554699
    }
}

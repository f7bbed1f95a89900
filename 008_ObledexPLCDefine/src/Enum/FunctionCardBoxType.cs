/*
 * Card-box kinds keyed by model text. The keys match the PrimaryKeyword strings of the
 * corresponding FunctionCardSlotType cards.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;

namespace Obledex.PLC.Define.Enum
{
    public enum FunctionCardBoxType
    {
        /// <summary>
        /// None has no PrimaryKeyword, so a key lookup cannot reach it.
        /// </summary>
        None = 0,

        /// <summary>
        /// Its keyword is its own member name via nameof, unlike the others.
        /// </summary>
        [PrimaryKeyword(nameof(TwoCardBox))]
        TwoCardBox = 1,

        [PrimaryKeyword("AS-FEN02")]
        FEN02CardBox = 2,

        [PrimaryKeyword("AS-FPFN02")]
        FPFN02CardBox = 3,

        [PrimaryKeyword("AS-FOPC02")]
        FOPC02CardBox = 4,

        [PrimaryKeyword("AS-FFTP01")]
        FFTP01CardBox = 5,

        [PrimaryKeyword("AS-FECAT")]
        FECATCardBox = 6
    }
}

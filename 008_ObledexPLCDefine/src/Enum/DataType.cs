/*
 * Enumerates data types; the first nineteen take implicit values from X = 0 through TK = 18. Each
 * member's Display name and PrimaryKeyword are the same as its identifier. Only X, Y and D also
 * carry an IECAliasName: "%I", "%Q" and "%M".
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum DataType
    {
        /// <summary>
        /// Values here are positional, so inserting or reordering members shifts every later number
        /// up to TK.
        /// </summary>
        [Display(Name = "X")]
        [PrimaryKeyword("X")]
        [IECAliasName("%I")]
        X,
        [Display(Name = "Y")]
        [PrimaryKeyword("Y")]
        [IECAliasName("%Q")]
        Y,
        [Display(Name = "M")]
        [PrimaryKeyword("M")]
        M,
        [Display(Name = "SM")]
        [PrimaryKeyword("SM")]
        SM,
        [Display(Name = "SR")]
        [PrimaryKeyword("SR")]
        SR,
        [Display(Name = "D")]
        [PrimaryKeyword("D")]
        [IECAliasName("%M")]
        D,
        [Display(Name = "B")]
        [PrimaryKeyword("B")]
        B,
        [Display(Name = "W")]
        [PrimaryKeyword("W")]
        W,
        [Display(Name = "V")]
        [PrimaryKeyword("V")]
        V,
        [Display(Name = "L")]
        [PrimaryKeyword("L")]
        L,
        [Display(Name = "S")]
        [PrimaryKeyword("S")]
        S,
        [Display(Name = "T")]
        [PrimaryKeyword("T")]
        T,
        [Display(Name = "TB")]
        [PrimaryKeyword("TB")]
        TB,
        [Display(Name = "C")]
        [PrimaryKeyword("C")]
        C,
        [Display(Name = "CB")]
        [PrimaryKeyword("CB")]
        CB,
        [Display(Name = "HC")]
        [PrimaryKeyword("HC")]
        HC,
        [Display(Name = "HCB")]
        [PrimaryKeyword("HCB")]
        HCB,
        [Display(Name = "E")]
        [PrimaryKeyword("E")]
        E,
        [Display(Name = "TK")]
        [PrimaryKeyword("TK")]
        TK,
        /// <summary>
        /// NONE is pinned to 65535, so adding members before it never changes its value.
        /// </summary>
        [Display(Name = "")]
        [PrimaryKeyword("")]
        NONE = 65535
    }

}

/*
 * Maps address letters to fixed, non-contiguous numbers declared out of numeric order. SM 3, SR 4
 * and HC 13 sit at the end, and 6, 10, 12 and 14 are unused. M = 2 and D = 5 carry the same
 * numbers and attributes as in EthernetIPLocalAddressType. PaL has only an IEC alias and no
 * display name.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum EthernetIPOldProjectLocalAddressType
    {
        [Display(Name = "X")]
        [IECAliasName("%IW")]
        X = 0,

        [Display(Name = "Y")]
        [IECAliasName("%QW")]
        Y = 1,

        [Display(Name = "M")]
        [PrimaryKeyword("M Coil")]
        M = 2,

        [Display(Name = "D")]
        [PrimaryKeyword("D Register")]
        [IECAliasName("%MW")]
        D = 5,

        [Display(Name = "L")]
        L = 7,

        [Display(Name = "S")]
        S = 8,

        [Display(Name = "T")]
        T = 9,

        [Display(Name = "C")]
        C = 11,

        [Display(Name = "E")]
        E = 15,

        [IECAliasName("%L")]
        PaL = 16,

        [Display(Name = "SM")]
        SM = 3,

        [Display(Name = "SR")]
        SR = 4,

        [Display(Name = "HC")]
        HC = 13
    }
}

/*
 * Offers two address kinds, M = 2 and D = 5. Only D carries an IEC alias, and 0 matches no member.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum EthernetIPLocalAddressType
    {
        [Display(Name = "M")]
        [PrimaryKeyword("M Coil")]
        M = 2,

        [Display(Name = "D")]
        [PrimaryKeyword("D Register")]
        [IECAliasName("%MW")]
        D = 5,
    }
}

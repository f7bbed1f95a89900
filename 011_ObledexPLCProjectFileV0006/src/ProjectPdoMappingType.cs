/*
 * Mapping choices 0 to 3, shown as RX/TX column pairs. TxOrRxPdo's value 3 equals TxPdo | RxPdo
 * numerically, though the enum lacks [Flags].
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ProjectPdoMappingType
    {
        [Display(Name = "-- --")]
        None,
        [Display(Name = "-- TX")]
        TxPdo,
        [Display(Name = "RX --")]
        RxPdo,
        [Display(Name = "RX TX")]
        TxOrRxPdo
    }
}

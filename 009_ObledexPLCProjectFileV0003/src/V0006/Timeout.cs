/*
 * Lists eight timeouts as RPI multiples with values 0 to 7. The multiplier in each display name is
 * 4 shifted left by the value: RPIx64 is 4, and 4 << 4 = 64.
 */
using Obledex.PLC.Common.Utility.Extension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum Timeout
    {
        [Display(Name = "RPI x 4")]
        RPIx4,
        [Display(Name = "RPI x 8")]
        RPIx8,
        [Display(Name = "RPI x 16")]
        RPIx16,
        [Display(Name = "RPI x 32")]
        RPIx32,
        [Display(Name = "RPI x 64")]
        RPIx64,
        [Display(Name = "RPI x 128")]
        RPIx128,
        [Display(Name = "RPI x 256")]
        RPIx256,
        [Display(Name = "RPI x 512")]
        RPIx512
    }
}

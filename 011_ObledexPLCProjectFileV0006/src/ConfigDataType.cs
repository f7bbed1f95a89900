/*
 * Names configuration fields, but two pairs share numbers: Rpi and ConfigInstance are both 0, and
 * ConfigData and Quantity are both 4. Code working from the number alone cannot tell the members
 * of a pair apart, and Enum.ToString may return either name.
 */
using Obledex.PLC.Common.Utility.Extension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ConfigDataType
    {
        [Display(Name = nameof(Rpi))]
        Rpi,
        [Display(Name = "Config Instance")]
        ConfigInstance = Rpi,
        [Display(Name = "Input Instance")]
        InputInstance,
        [Display(Name = "Output Instance")]
        OutputInstance,
        [Display(Name = "Config Size")]
        ConfigSize,
        [Display(Name = "Config Data")]
        ConfigData,
        [Display(Name = "Length")]
        Quantity = ConfigData
    }
}

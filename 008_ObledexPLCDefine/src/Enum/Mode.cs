/*
 * Transmission mode choice, ASCII (0) or RTU (1), with Display text equal to the member name.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum Mode
    {
        [Display(Name = "ASCII")]
        ASCII = 0,

        [Display(Name = "RTU")]
        RTU = 1
    }
}

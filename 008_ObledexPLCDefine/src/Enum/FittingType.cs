/*
 * Output fitting kind, Transistor (0) or Relay (1), with Display text equal to the member name.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum FittingType
    {
        [Display(Name = "Transistor")]
        Transistor = 0,

        [Display(Name = "Relay")]
        Relay = 1
    }
}
